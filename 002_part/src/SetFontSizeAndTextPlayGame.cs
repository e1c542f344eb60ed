using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Localizes the pause menu when it starts and sets its controls from PlayerPrefs. Restart is
/// disabled in daily bonus or online play, and the sound and music checkboxes show the enabled or
/// disabled sprite.
/// </summary>
[System.Serializable]
public class SetFontSizeAndTextPlayGame : MonoBehaviour {

	public Text pauseTitle_text;
	public Text resume_text;
	public Text restart_text;
	public Text options_text;
	public Text quit_text;
	
	public Button restart_Btn;
	public Text soundtext;
	public Text musictext;
	
	
	public Image soundImage;
	public Image musicImage;
	public Sprite enabled_check;
	public Sprite disabled_check;
	
	public void  Start (){
		soundtext.text = Language.Get("SOUND");
		musictext.text = Language.Get("MUSIC");
		resume_text.text = Language.Get("RESUME");
		restart_text.text = Language.Get("RESTART");
		options_text.text = Language.Get("OPTIONS");
		quit_text.text = Language.Get("QUIT");
		pauseTitle_text.text = Language.Get("OPTIONS");
		
		// Missing keys read as not daily bonus and Offline, leaving the restart button as the
		// scene set it.
		if(PlayerPrefs.GetInt("DailyBonus",0) == 1 || PlayerPrefs.GetString("GameType","Offline") == "Online")
		{
			restart_Btn.interactable = false;
		}
		if(PlayerPrefs.GetString("GameType","Offline") == "Online")
		{
			restart_Btn.interactable = false;
		}
		// A missing GameMusic or GameSound key counts as 1, so both boxes show as checked by
		// default.
		if(PlayerPrefs.GetInt("GameMusic",1) == 1)
			musicImage.sprite = enabled_check;
		else
			musicImage.sprite = disabled_check;
		if(PlayerPrefs.GetInt("GameSound",1) == 1)
			soundImage.sprite = enabled_check;
		else
			soundImage.sprite = disabled_check;
	}
	public void Main(){}
}
