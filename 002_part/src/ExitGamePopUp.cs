/*
 * Runs the quit confirmation pop-up. Start loads the localized title and message and caches the
 * sound setting and AndroidMode, and these decide what the buttons do. Yes ends the app on Android
 * and iPhone, No closes the pop-up, and two promo buttons open store pages chosen by platform and
 * mode.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;//for android

[System.Serializable]
public class ExitGamePopUp : MonoBehaviour
{
	public Text title;
	public Text message;
	public int soundEnabled;
	public GameObject linesGame_GO;
	public GameObject pandaGame_GO;
	public GameObject gPlusIcon_GO;
	private string androidMode;
	
	public virtual void Start()
	{
		// AndroidMode defaults to "Google". On Android in Amazon mode both promo buttons are
		// hidden.
		androidMode = PlayerPrefs.GetString("AndroidMode", "Google");
		soundEnabled = PlayerPrefs.GetInt("GameSound", 1);

		title.text = Language.Get("QUIT");
		message.text = Language.Get("QUIT_MESSAGE");

		if(Application.platform == RuntimePlatform.Android && androidMode == "Amazon")
		{
			linesGame_GO.SetActive(false);
			pandaGame_GO.SetActive(false);
		}
	}

	public virtual void yesButtonClicked()
	{
		// Android kills the process outright; on platforms other than Android and iPhone this does
		// nothing.
		if(Application.platform == RuntimePlatform.Android)//for android
			Process.GetCurrentProcess().Kill();
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
			Application.Quit();
	}

	public virtual void noButtonClicked()
	{
		playClickSound();
		
		gameObject.SetActive(false);
		// The home screen hid the +1 button while the pop-up was open.
		if(Application.platform == RuntimePlatform.Android && androidMode == "Google")
			gPlusIcon_GO.SetActive(true);
	}

	/// <summary>
	/// The store page depends on platform and AndroidMode, and any other combination opens nothing;
	/// linesGameButtonClicked follows the same rule.
	/// </summary>
	public virtual void pandaGameButtonClicked()
	{
		if(Application.platform == RuntimePlatform.Android && androidMode == "Amazon")
		{
			Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=com.example.pandaheros");
		}
		else if(Application.platform == RuntimePlatform.Android && androidMode == "Google")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.pandaheros");
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Application.OpenURL("https://itunes.apple.com/in/app/panda-heros/id1077670417?mt=8");
		}
	}

	public virtual void linesGameButtonClicked()
	{
		if(Application.platform == RuntimePlatform.Android && androidMode == "Amazon")
		{
			Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=com.example.connectthenumbers");
		}
		else if(Application.platform == RuntimePlatform.Android && androidMode == "Google")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.connectthenumbers");
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Application.OpenURL("https://itunes.apple.com/in/app/connect-the-numbers/id1076092059?mt=8");
		}
	}

	public virtual void playClickSound()
	{
		// soundEnabled is read once in Start, so changing GameSound while the pop-up exists has no
		// effect here.
		if(soundEnabled == 1)
		{
			AudioSource clickSound = GetComponent<AudioSource>();
			clickSound.Play();
		}
	}
}
