/*
 * Handles the single-player or multiplayer choice screen. Start reads the sound flag, the store
 * setting and the coin total, then sizes and words the insufficient-cash message. Each button
 * stores a destination under "LoadLevel" before loading the "Loading" scene, and Escape goes back
 * to "CarUpgrade".
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SelectGameType_Script : MonoBehaviour {
	
	public Texture select_singleplayer;
	public Texture select_multiplayer;
	public Texture empty_texture;
	public Text totalcoins;
	public GameObject notEnoughCash_text;
	public int btnheight;// = 90;
	public int btnwidth;// = 280;
	int soundEnabled;
	public GameObject buyCash_GO;
	public string androidMode;
	// Use this for initialization
	void  Start(){
		androidMode = PlayerPrefs.GetString("AndroidMode","Google");
		soundEnabled =  PlayerPrefs.GetInt("GameSound",1);
		// 4% of screen width, for example 51 at 1280 pixels after truncation.
		float font_size_small = Screen.width * 0.04f;
		notEnoughCash_text.GetComponent<GUIText>().fontSize = (int)font_size_small;
		// The amount shown is fixed text appended to the translated message; no variable supplies
		// it.
		notEnoughCash_text.GetComponent<GUIText>().text = Language.Get("INSUFFICIENT_CASH")+ " ( 2500 )";
		btnwidth = Screen.width/6;
		btnheight = btnwidth / 3;
		totalcoins.text = string.Empty+PlayerPrefs.GetInt("TotalCoins",0);
	
	}

	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			backButtonClicked ();
		}
	}
	
	public void  backButtonClicked(){
		PlayerPrefs.SetString("LoadLevel","CarUpgrade");
		Application.LoadLevel("Loading");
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

	public void playClickSound(){
		if(soundEnabled == 1){
			AudioSource audio = GetComponent<AudioSource>();
			audio.Play();
		}
	}
	
	public void  singlePlayerButtonClicked(){
		playClickSound();
		PlayerPrefs.SetString("LoadLevel","SelectGameMode");
		Application.LoadLevel("Loading");
	}
	
	public void  multiPlayerButtonClicked(){
		PlayerPrefs.SetString("LoadLevel","SelectBetAmount");
		Application.LoadLevel("Loading");
	}	
	
	
	
	public void  showNotEnoughCash(){
		notEnoughCash_text.SetActive(true);
		// Invoke finds HideNotEnoughText by its name string, so renaming that method stops the
		// hide. Each call queues its own two-second hide, so an earlier timer can hide a message
		// shown again later.
		Invoke("HideNotEnoughText",2.0f);
	}
	
	public void HideNotEnoughText (){
		notEnoughCash_text.SetActive(false);
	}		
}
