/*
 * Drives the location-select screen. Start reads the store mode and sound setting from
 * PlayerPrefs, localizes the select labels, sizes the buttons from the screen width, and fills in
 * the coin total and the per-location high scores. Each location button plays the click sound,
 * stores the chosen Atmosphere, sets LoadLevel to PlayGame and loads the Loading scene. The back,
 * buy and free-cash actions also write LoadLevel before loading that scene. Start must run before
 * playClickSound, because soundEnabled is set only there.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class SelectAtmosphere_MyScript : MonoBehaviour
{
	public Text totalcoins;
	public Text day_highscore;
	public Text desert_highscore;
	public Text snow_highscore;
	public Text night_highscore;
	public Text rain_highscore;
	public int btnheight;
	public int btnwidth;
	public GameObject toastMessage;
	public GameObject BannerAd;
	public GameObject iBannerAd;
	public ConfirmPopUp_Script confirmPopUp_Script;
	public GameObject PopUp_GO;
	private int soundEnabled ;
	private string androidMode;
	public Text day_selectText;
	public Text desert_selectText;
	public Text snow_selectText;
	
	
	public virtual void Start ()
	{
		// "Google" is the default, so only an explicitly stored "Amazon" value takes the empty
		// Amazon branch in buyCashClicked.
		androidMode = PlayerPrefs.GetString ("AndroidMode","Google");
		soundEnabled = PlayerPrefs.GetInt ("GameSound",1);
		// PopUp_GO must carry a ConfirmPopUp_Script, or this lookup yields null.
		confirmPopUp_Script = PopUp_GO.GetComponent<ConfirmPopUp_Script>();

		//Localization Code
		day_selectText.text = Language.Get ("SELECT");
		desert_selectText.text = Language.Get ("SELECT");
		snow_selectText.text = Language.Get ("SELECT");
		//Localization Code
		
		btnwidth = Screen.width/6;
		btnheight = btnwidth/3;
		this.updateTotalCoinsText ();
		this.setHighScores ();
	}

	public virtual void Update()
	{
		// Unity reports the Android back key as Escape, so this line also handles the hardware
		// back button.
		if (Input.GetKeyDown (KeyCode.Escape))
			this.backButtonClicked ();
	}

	public virtual void buyCashClicked ()
	{
		// On Amazon, and on platforms other than Android and iPhone, LoadLevel keeps whatever
		// value was stored before, and the Loading scene is still loaded.
		if (Application.platform == RuntimePlatform.Android && androidMode == "Amazon")
		{
		}
		else if (Application.platform == RuntimePlatform.Android && androidMode == "Google")
		{
			PlayerPrefs.SetString ("LoadLevel","BillingImplementationExample");
		}
		else if (Application.platform ==  RuntimePlatform.IPhonePlayer)
		{
			PlayerPrefs.SetString ("LoadLevel","BillingExample_IOS");
		}
		Application.LoadLevel ("Loading");
	}
	public virtual void freeCashClicked ()
	{
		PlayerPrefs.SetString ("LoadLevel","FreeCash");
		Application.LoadLevel ("Loading");
	}

	public virtual void setHighScores ()
	{
		string gameMode = PlayerPrefs.GetString ("GameMode","Endless");
		int driveDirection = PlayerPrefs.GetInt ("DriveDirections",1);

		// Keys combine mode, direction and location, so the defaults give
		// "Endless_1_Day_Highscore". A missing key shows 0.
		day_highscore.text = Language.Get ("HIGHSCORE") + "\n" + PlayerPrefs.GetInt (gameMode + "_" + driveDirection + "_Day_Highscore", 0);
		desert_highscore.text = Language.Get ("HIGHSCORE") + "\n" + PlayerPrefs.GetInt (gameMode + "_" + driveDirection + "_Desert_Highscore" , 0);
		snow_highscore.text = Language.Get ("HIGHSCORE") + "\n" + PlayerPrefs.GetInt (gameMode + "_" + driveDirection + "_Snow_Highscore" , 0);
		night_highscore.text = Language.Get ("HIGHSCORE") + "\n" + PlayerPrefs.GetInt (gameMode + "_" + driveDirection + "_Night_Highscore" , 0);
		rain_highscore.text = Language.Get ("HIGHSCORE") + "\n" + PlayerPrefs.GetInt (gameMode + "_" + driveDirection + "_Rain_Highscore" , 0);
	}
	
	public virtual void backButtonClicked ()
	{
		PlayerPrefs.SetString ("LoadLevel","SelectGameMode");
		Application.LoadLevel ("Loading");
	}

	public virtual void updateTotalCoinsText ()
	{
		totalcoins.text = string.Empty + PlayerPrefs.GetInt ("TotalCoins",0);
	}

	/// <summary>
	/// Runs only when started with StartCoroutine. The toast stays visible for 1.5 seconds and is
	/// then hidden.
	/// </summary>
	public virtual IEnumerator showInsufficientCoinsMessage ()
	{
		toastMessage.SetActive (true);
		yield return new WaitForSeconds (1.5f);
		toastMessage.SetActive (false);
	}

	public virtual void playClickSound ()
	{
		// Requires an AudioSource on this GameObject.
		if (soundEnabled == 1) {
			AudioSource clicksound = GetComponent<AudioSource> ();
			clicksound.Play();
		}
	}

	public virtual void dayLocationButtonClicked()
	{
		this.playClickSound ();
		PlayerPrefs.SetString ("Atmosphere","Day");
		PlayerPrefs.SetString ("LoadLevel","PlayGame");
		Application.LoadLevel ("Loading");
	}

	public virtual void desertLocationButtonClicked()
	{
		this.playClickSound ();
		PlayerPrefs.SetString ("Atmosphere","Desert");
		PlayerPrefs.SetString ("LoadLevel","PlayGame");
		Application.LoadLevel ("Loading");
	}

	public virtual void rainLocationButtonClicked()
	{
		this.playClickSound ();
		PlayerPrefs.SetString ("Atmosphere","Rain");
		PlayerPrefs.SetString ("LoadLevel","PlayGame");
		Application.LoadLevel ("Loading");
	}

	public virtual void snowLocationButtonClicked()
	{
		this.playClickSound ();
		PlayerPrefs.SetString ("Atmosphere","Snow");
		PlayerPrefs.SetString ("LoadLevel","PlayGame");
		Application.LoadLevel ("Loading");
	}

	public virtual void nightLocationButtonClicked()
	{
		this.playClickSound ();
		PlayerPrefs.SetString ("Atmosphere","Night");
		PlayerPrefs.SetString ("LoadLevel","PlayGame");
		Application.LoadLevel ("Loading");
	}

	public virtual void Main ()
	{
	}
}
