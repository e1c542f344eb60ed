/*
 * Runs the main mode-select screen. Start loads the coin total, sound flag and challenge level,
 * then reads "DailyBonusTime", which holds either "Active" or the moment the next daily bonus
 * unlocks. Every frame, Update redraws the bonus countdown, enables the bonus button only while
 * the bonus is available, and sets the state back to "Active" once the unlock time passes. Each
 * mode button writes its settings to PlayerPrefs, records the destination under "LoadLevel" and
 * loads the "Loading" scene; the challenge button first derives atmosphere, distance and time from
 * the level.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[System.Serializable]
public class SelectMode_MyScript: MonoBehaviour {
	public Text totalcoins;
	public Text dailybonus_text;
	public Text challenge_text;
	
	public GameObject BannerAd;
	public GameObject iBannerAd;
	
	public bool bonus_state;
	/// <summary>
	/// Holds the unlock time parsed from "DailyBonusTime", as written by resetBonus.
	/// </summary>
	public DateTime lastbonusplayed_time;
	public DateTime current_time;
	public bool activateBonusButton;

	public GameObject notificationscontroller_obj;
	public GameObject notificationsdelete_obj;
	public GameObject notificationscreate_obj;
	public Button dailyBonus_GO;

	public int challenge_level;	
	int soundEnabled;
	string androidMode;
	// Use this for initialization
	void  Start(){	
		androidMode = PlayerPrefs.GetString("AndroidMode","Google");

	
		soundEnabled =  PlayerPrefs.GetInt("GameSound",1);
		
		totalcoins.text = string.Empty+PlayerPrefs.GetInt("TotalCoins",0);
		challenge_level = PlayerPrefs.GetInt("Challenge_Level",1);
		
		getLastBonusPlayedTime();
		
		setChallengeText();
		
		
		
	}

	public void setChallengeText(){
		challenge_text.text = 
			Language.Get("CHALLENGES")+
				"\n("+
				Language.Get("LEVEL")+
				"-"+
				challenge_level+
				")";
	}
	
	public void  getLastBonusPlayedTime(){
		
		string dailyBonusname = PlayerPrefs.GetString("DailyBonusTime","Active");	
		if(dailyBonusname == "Active")
			bonus_state = true;
		else{
			bonus_state = false;
			// If the stored text does not parse, TryParse leaves DateTime.MinValue here, so the
			// remaining span is negative and the first Update reactivates the bonus.
			DateTime.TryParse(dailyBonusname,out lastbonusplayed_time);			
		}
	}
	
	public void  buyCashClicked(){
		if (Application.platform == RuntimePlatform.Android && androidMode == "Amazon") {
		} else if (Application.platform == RuntimePlatform.Android && androidMode == "Google") {
			PlayerPrefs.SetString ("LoadLevel", "BillingImplementationExample");
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			PlayerPrefs.SetString ("LoadLevel", "BillingExample_IOS");	
		} 
		Application.LoadLevel("Loading");
	}
	
	public void  freeCashClicked(){
		PlayerPrefs.SetString("LoadLevel","FreeCash");
		Application.LoadLevel("Loading");
	}
	
	public void Update(){
		if(bonus_state){
			activateBonusButton = true;
			dailyBonus_GO.interactable = true;
			dailybonus_text.text = Language.Get("DAILY_BONUS")+"\n("+Language.Get("SPEED_CASH")+")";
		}
		else 
		{
			current_time = DateTime.Now;
			// The three values are components of one remaining span, not totals: with 3 h 5 min 9
			// s left the label shows "03:05:09". The span's days component is not shown.
			long seconds = (lastbonusplayed_time -current_time).Seconds;
			long minutes = (lastbonusplayed_time -current_time).Minutes;
			long hours = (lastbonusplayed_time -current_time).Hours;
			string sSeconds = seconds.ToString ("00");
			string sMinutes = minutes.ToString ("00");
			string sHours = hours.ToString ("00");
			dailybonus_text.text =Language.Get("DAILY_BONUS")+"\n( "+sHours+":"+sMinutes+":"+sSeconds+" )";
			activateBonusButton = false;
			dailyBonus_GO.interactable = false;
			
			
			// Once the unlock time has passed, every component is zero or negative. This
			// re-enables the bonus and stores "Active", so the next Start begins with the bonus
			// available.
			if(hours<=0 && minutes<= 0 && seconds <= 0){
				
				bonus_state = true;
				PlayerPrefs.SetString("DailyBonusTime","Active");
			}
		}
		
		if (Input.GetKeyDown (KeyCode.Escape)) {
			backButtonClicked ();
		}

	}
	
	public void  resetLocalNotifications(){		
		if (Application.platform == RuntimePlatform.Android) {
			// Runs only on Android; the three prefabs are created at the origin, in this order.
			Instantiate (notificationscontroller_obj, Vector3.zero, Quaternion.identity);
			Instantiate (notificationsdelete_obj, Vector3.zero, Quaternion.identity);
			Instantiate (notificationscreate_obj, Vector3.zero, Quaternion.identity);
		}
	}
	
	public void resetBonus(){
		// Stores the unlock time 12 hours ahead as culture-formatted text, which
		// getLastBonusPlayedTime reads back with DateTime.TryParse.
		string dailyBonusTime = DateTime.Now.AddHours(12).ToString();
		PlayerPrefs.SetString("DailyBonusTime",dailyBonusTime);
	}
	
	public void  setBonusText(){
		
		
		string dailyBonusname = PlayerPrefs.GetString("DailyBonusTime","Active");	
		
		
		// A pending unlock time is replaced with the current time, so the next parse finds it
		// already reached; a stored "Active" is left unchanged.
		if(dailyBonusname != "Active"){
			dailyBonusname = DateTime.Now.ToString();
			PlayerPrefs.SetString("DailyBonusTime",dailyBonusname);
		}
		
	}


	public void setChallengePreferences(){
		
		
		// Levels cycle through five atmospheres: 1 Day, 2 Desert, 3 Rain, 4 Snow, 5 Night, then 6
		// Day again. A negative level gives a negative remainder and keeps "Day".
		int atmosphere_level = challenge_level%5;	
		
		string atmosphere = "Day";
		if(atmosphere_level == 0)
			atmosphere = "Night";
		else if(atmosphere_level == 1)
			atmosphere = "Day";
		else if(atmosphere_level == 2)
			atmosphere = "Desert";
		else if(atmosphere_level == 3)
			atmosphere = "Rain";
		else if(atmosphere_level == 4)
			atmosphere = "Snow";
		
		PlayerPrefs.SetString("Atmosphere",atmosphere);
		
		int challenge_distance = 1;
		
		// Distance grows in bands: level 5 gives 10, 6 gives 15, 13 gives 50, 14 gives 60, 18
		// gives 100 and 19 gives 125.
		if(challenge_level <=  5)
		{
			challenge_distance = challenge_level*2;
		}
		else if(challenge_level <= 13)
			challenge_distance = (challenge_level- 3) * 5;
		else if(challenge_level <= 18)
			challenge_distance = (challenge_level - 8) * 10;
		else 
			challenge_distance = (challenge_level - 14) * 25;
		
		PlayerPrefs.SetInt("Challenge_Distance",challenge_distance);	
		
		// Levels 1 to 5 use fixed times. From level 6 on, the time is distance*30+90; for example,
		// level 7 has distance 20 and time 690.
		int challenge_time = 60;
		if(challenge_level== 1){
			challenge_time = 120;			
		}else if(challenge_level == 2)
			challenge_time = 210;
		else if(challenge_level == 3)
			challenge_time = 300;
		else if(challenge_level == 4)
			challenge_time = 390;
		else if(challenge_level == 5)
			challenge_time = 420;
		else 
			challenge_time = challenge_distance * 30 + 90;
		
		PlayerPrefs.SetInt("Challenge_Time",challenge_time);
		
	}
	
	public void backButtonClicked(){
		PlayerPrefs.SetString("LoadLevel","CarUpgrade");
		Application.LoadLevel("Loading");
	}
	
	public void playClickSound(){
		if(soundEnabled == 1){
			AudioSource audio = GetComponent<AudioSource>();
			audio.Play();
		}
	}
	
	
		
	
	public void endlessButtonClicked(){
		playClickSound();
		PlayerPrefs.SetInt("DriveDirections",1);
		PlayerPrefs.SetString("GameMode","Endless");
		PlayerPrefs.SetInt("DailyBonus",0);
		PlayerPrefs.SetString("LoadLevel","SelectGameAtmosphere");
		Application.LoadLevel("Loading");
	}
	
	
	public void oneOnOneButtonClicked(){
		playClickSound();
		PlayerPrefs.SetInt("DriveDirections",2);
		PlayerPrefs.SetString("GameMode","Endless");
		PlayerPrefs.SetInt("DailyBonus",0);
		PlayerPrefs.SetString("LoadLevel","SelectGameAtmosphere");
		Application.LoadLevel("Loading");
	}	
	public void timeTrialButtonClicked(){
		playClickSound();
		PlayerPrefs.SetInt("DriveDirections",1);
		PlayerPrefs.SetString("GameMode","TimeTrail");
		PlayerPrefs.SetInt("DailyBonus",0);
		PlayerPrefs.SetString("GameType","Offline");
		PlayerPrefs.SetString("LoadLevel","SelectGameAtmosphere");
		Application.LoadLevel("Loading");
		
	}
	
	
	public void dailyBonusButtonClicked(){
		playClickSound();		
		// Update refreshes activateBonusButton every frame, so the body runs only while the bonus
		// is available; the click sound plays either way.
		if(activateBonusButton){
			resetBonus();
			resetLocalNotifications();
			PlayerPrefs.SetInt("DriveDirections",1);
			PlayerPrefs.SetString("GameMode","TimeTrail");
			PlayerPrefs.SetString("Atmosphere","Day");
			PlayerPrefs.SetInt("DailyBonus",1);
			PlayerPrefs.SetString("GameType","Offline");
			PlayerPrefs.SetString("LoadLevel","PlayGame");
			Application.LoadLevel("Loading");
		}
	}
	
	public void challengeButtonClicked(){
		playClickSound();
		PlayerPrefs.SetInt("DriveDirections",1);
		PlayerPrefs.SetString("GameMode","Challenge");
		PlayerPrefs.SetInt("DailyBonus",0);
		PlayerPrefs.SetString("GameType","Offline");
		// Runs after the shared keys are set and before "LoadLevel", so the derived atmosphere,
		// distance and time are all stored before the scene changes.
		setChallengePreferences();
		PlayerPrefs.SetString("LoadLevel","PlayGame");
		Application.LoadLevel("Loading");
	}
	
	public void policeChaseButtonClicked(){
		playClickSound();
		PlayerPrefs.SetInt("DriveDirections",1);
		PlayerPrefs.SetString("GameMode","PoliceChase");
		PlayerPrefs.SetString("Atmosphere","Day");
		PlayerPrefs.SetInt("DailyBonus",0);
		PlayerPrefs.SetString("GameType","Offline");
		PlayerPrefs.SetString("LoadLevel","PlayGame");
		Application.LoadLevel("Loading");
	}
	

	
	
}
