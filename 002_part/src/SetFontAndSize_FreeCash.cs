/*
 * Runs the free cash screen, where four social buttons each open a page once, add 2500 coins to
 * TotalCoins and store a *_Like flag of 1 in PlayerPrefs. Start reads the sound setting and
 * localizes the texts, then disables every button whose flag is already set. It mirrors those
 * flags in F_liked, T_liked, G_liked and R_liked, which guard the click handlers. After each first
 * click, checkAndEnableBike sets Vintage_Bike_purchased once all four flags are 1. Escape or the
 * back button goes to the Loading scene with CarUpgrade stored under LoadLevel.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SetFontAndSize_FreeCash : MonoBehaviour {

	public Text title;
	public Text facebook_btn_text;
	public Text twitter_btn_text;
	public Text googlePlus_btn_text;
	public Text instagram_btn_text;
	public Text note_text;
	public Button facbook_Btn;
	public Button twitter_Btn;
	public Button googlePlus_Btn;
	public Button instagram_Btn;
	public bool F_liked;
	public bool T_liked;
	public bool G_liked;
	public bool R_liked;
	
	/// <summary>
	/// Cached GameSound setting, 1 when unset; playClickSound plays only when it is 1.
	/// </summary>
	private int soundEnabled;
	
	private string androidMode;
	
	
	public void  Start (){
		androidMode = PlayerPrefs.GetString("AndroidMode","Google");
		soundEnabled = PlayerPrefs.GetInt("GameSound",1);
		title.text = Language.Get("FREE_CASH");
		note_text.text = Language.Get("FREE_BIKE_NOTE_MESSEGE");
		setButtonTextSizeAndPosition();
		
		checkAndEnableButton();
	}
	public void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			backButtonClicked();
	}
	
	
	public void backButtonClicked()
	{
		playClickSound();
		PlayerPrefs.SetString ("LoadLevel","CarUpgrade");
		Application.LoadLevel ("Loading");
	}
	/// <summary>
	/// Rebuilds button state from PlayerPrefs so a taken reward stays off after the scene reloads;
	/// a missing key reads as 0, meaning not yet liked.
	/// </summary>
	public void checkAndEnableButton()
	{
		if(PlayerPrefs.GetInt("Facebook_Like",0) == 1)
		{
			F_liked = true;
			facbook_Btn.interactable = false;
		}
		else
		{
			F_liked = false;
			facbook_Btn.interactable = true;
		}
			
		if(PlayerPrefs.GetInt("Twitter_Like",0) == 1)
		{
			T_liked = true;
			twitter_Btn.interactable = false;
		}
		else
		{
			T_liked = false;
			twitter_Btn.interactable = true;
		}
		if(PlayerPrefs.GetInt("GooglePlus_Like",0) == 1)
			{
				G_liked = true;
			googlePlus_Btn.interactable = false;
			}
		else
			{
				G_liked = false;
			googlePlus_Btn.interactable = true;
			}
			if(PlayerPrefs.GetInt("Instagram_Like",0) == 1)
			{
				R_liked = true;
			instagram_Btn.interactable = false;
			}
			else
			{
				R_liked = false;
			instagram_Btn.interactable = true;
			}
	}
	
	public void setButtonTextSizeAndPosition()
	{
		facebook_btn_text.text = Language.Get("LIKE_US");
		twitter_btn_text.text =  Language.Get("FOLLOW_US");
		googlePlus_btn_text.text = Language.Get("LIKE_US");
		instagram_btn_text.text =  Language.Get("FOLLOW_US");
		
	}
	/// <summary>
	/// Adds to the stored total with 0 as default, so a stored 1000 becomes 3500.
	/// </summary>
	public void Add2500Cash()
	{
		int totalCoins = PlayerPrefs.GetInt("TotalCoins",0);
		totalCoins += 2500;
		PlayerPrefs.SetInt("TotalCoins",totalCoins);
	}
	public void checkAndEnableBike()
	{
		// All four flags are needed, so only the last of the four first clicks sets the bike flag.
		if(PlayerPrefs.GetInt("Facebook_Like",0) == 1 && PlayerPrefs.GetInt("Twitter_Like",0) == 1 && PlayerPrefs.GetInt("GooglePlus_Like",0) == 1 && PlayerPrefs.GetInt("Instagram_Like",0) == 1)
			PlayerPrefs.SetInt("Vintage_Bike_purchased",1);
	}
	public void playClickSound()
	{
		if(soundEnabled == 1)
		{
			AudioSource audio=GetComponent<AudioSource>();
			audio.Play();
		}
	}
	public void facebookButtonClicked()
	{
		// The liked field, the disabled button and the stored flag together stop a second reward,
		// and the stored flag keeps that true after a restart through checkAndEnableButton.
		if(F_liked == false)
		{
			playClickSound();
			Application.OpenURL ("https://www.facebook.com/exampleracinggame");
			Add2500Cash();
			F_liked = true;
			facbook_Btn.interactable = false;
			PlayerPrefs.SetInt("Facebook_Like",1);
			checkAndEnableBike();
		}
	}
	public void twitterButtonClicked()
	{
		if(T_liked == false)
		{
			playClickSound();
			Application.OpenURL ("https://twitter.com/examplegamestudio");
			Add2500Cash();
			T_liked = true;
			twitter_Btn.interactable = false;
			PlayerPrefs.SetInt("Twitter_Like",1);
			checkAndEnableBike();
		}
	}
	public void googlePlusButtonClicked ()
	{
		if(G_liked == false)
		{
			playClickSound();
			Application.OpenURL ("https://plus.google.com/000000000000000000000");
			Add2500Cash();
			G_liked = true;
			googlePlus_Btn.interactable = false;
			PlayerPrefs.SetInt("GooglePlus_Like",1);
			checkAndEnableBike();
		}
	}
	public void instagramButtonClicked()
	{
		if(R_liked == false)
		{
			playClickSound();
			
			Application.OpenURL ("https://i.instagram.com/examplegamestudio/");
			Add2500Cash();
			R_liked = true;
			instagram_Btn.interactable = false;
			PlayerPrefs.SetInt("Instagram_Like",1);
			checkAndEnableBike();
		}
	}
	public void Main(){}
}
