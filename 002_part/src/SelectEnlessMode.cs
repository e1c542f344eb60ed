/*
 * Drives the endless-mode menu. Start reads the sound flag, the Android store setting and the coin
 * total from PlayerPrefs. Each button handler writes its choices to PlayerPrefs, stores a
 * destination scene name under "LoadLevel", then loads the "Loading" scene. Escape in Update takes
 * the same path as the back button.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SelectEnlessMode : MonoBehaviour {



	public Text totalcoins;
	int soundEnabled;
	string androidMode;
	// Use this for initialization
	void  Start(){
		// Defaults to "Google" when the key was never written.
		androidMode = PlayerPrefs.GetString("AndroidMode","Google");
		soundEnabled =  PlayerPrefs.GetInt("GameSound",1);	
		totalcoins.text = string.Empty + PlayerPrefs.GetInt("TotalCoins",0);
		
	}

	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			backButtonClicked ();
		}
	}

	public void  buyCashClicked(){
		// The billing scene is picked by platform and, on Android, by the store setting read in
		// Start.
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
	
	public void  backButtonClicked(){
		PlayerPrefs.SetString("LoadLevel","SelectGameMode");
		Application.LoadLevel("Loading");
	}
	
	public void playClickSound(){
		// Sound plays only when the saved flag is exactly 1; any other stored value keeps the
		// click silent.
		if(soundEnabled == 1){
			AudioSource audio = GetComponent<AudioSource>();
			audio.Play();
		}
	}
	
	
	public void  oneWayButtonClicked(){
		playClickSound();
		PlayerPrefs.SetInt("DriveDirections",1);
		PlayerPrefs.SetString("GameMode","Endless");
		PlayerPrefs.SetInt("DailyBonus",0);
		PlayerPrefs.SetString("LoadLevel","SelectGameAtmosphere");
		Application.LoadLevel("Loading");
	}
	
	/// <summary>
	/// Same steps as oneWayButtonClicked except that DriveDirections is 2.
	/// </summary>
	public void  twoWayButtonClicked(){
		playClickSound();
		PlayerPrefs.SetInt("DriveDirections",2);
		PlayerPrefs.SetString("GameMode","Endless");
		PlayerPrefs.SetInt("DailyBonus",0);
		PlayerPrefs.SetString("LoadLevel","SelectGameAtmosphere");
		Application.LoadLevel("Loading");
	}
	
}
