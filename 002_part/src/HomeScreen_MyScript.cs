/*
 * Runs the home menu. On start it seeds first-run preferences, applies a graphics quality, shows
 * icons for the current platform, starts menu music and localizes the two mode labels; the button
 * handlers then react to clicks. Almost all state passes through PlayerPrefs keys. Each scene
 * change stores the target scene name under "LoadLevel" and then opens the "Loading" scene. Start
 * reads back the mode that Awake writes, and the first-run block has to run before
 * checkAndShowRemoveAds so that "ShowAds" is already set when it is checked.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[System.Serializable]
public class HomeScreen_MyScript : MonoBehaviour{

	public GameObject menu_music;
	
	public AsyncOperation carupgrade_level;

	public GameObject amazonBannerAd;
    public GameObject BannerAd;
	public GameObject iBannerAd;

	public GameObject leaderboard_acheivements_android;
	public GameObject leaderboard_acheivements_ios;

	public GameObject gamecenterManager;

	public GameObject removeAds_GO;
	public GameObject options_GO;

	/// <summary>
	/// Copy of "GameSound" taken once in Start, so playClickSound does not see a later change to
	/// that preference until the scene starts again.
	/// </summary>
	private int soundEnabled;

	/// <summary>
	/// "Google" or "Amazon" selects store-specific behaviour; with any other value the
	/// mode-dependent handlers do nothing.
	/// </summary>
	private string androidMode;

	private string packageName="com.weltevio.xtremeracingincar";

	public GameObject exitPopUp_GO;

	public GameObject playerIcon_GO;

	public Text singleplayer_text;
	public Text multiplayer_text;

	public GameObject gPlusIcon_GO;

	public void Awake(){

		// Written on every load, before Start reads "AndroidMode" back.
		PlayerPrefs.SetString ("AndroidMode", "Google");

		PlayerPrefs.SetString ("PackageName", packageName);


		// -1 leaves the frame rate at the platform default.
		Application.targetFrameRate=-1;

	}

	public void Start(){
		androidMode = PlayerPrefs.GetString("AndroidMode", "Google");
		soundEnabled = PlayerPrefs.GetInt("GameSound",1);

		checkAndSaveDefaultLanguage ();

		if(Application.platform == RuntimePlatform.Android){

            createAndroidLeaderboard();
			
                if(PlayerPrefs.GetString("ShowAds","true") == "true"){
                }

			}else if(Application.platform == RuntimePlatform.IPhonePlayer){
				playerIcon_GO.SetActive(true);
				leaderboard_acheivements_ios.SetActive(true);

			if(PlayerPrefs.GetString("ShowAds","true") == "true"){
                }
            }


			// "NewUser" defaults to 1, so this block runs only on the first launch. Packages whose
			// name contains "_paid" get ads turned off, every new player gets 10000 coins, and
			// then the flag is cleared.
			if(PlayerPrefs.GetInt ("NewUser", 1)==1) {
				if (PlayerPrefs.GetString("PackageName","NILL").Contains("_paid"))
					PlayerPrefs.SetString ("ShowAds", "false");
				else PlayerPrefs.SetString ("ShowAds", "true");
				PlayerPrefs.SetInt ("TotalCoins", 10000);
				PlayerPrefs.SetInt ("NewUser", 0);
			}

		if(PlayerPrefs.GetInt ("SetDefaultQualityLevel", 1)==1) 
		{
			
			// Chosen only on the first launch; after that the stored "GameQuality" is used.
			// Example: 320 dpi gives Medium and 240 dpi gives Low. Unity reports 0 when the dpi is
			// unknown, which also gives Low.
			if (Screen.dpi >= 300)
				PlayerPrefs.SetString ("GameQuality", "Medium");
			else
			PlayerPrefs.SetString ("GameQuality", "Low");
			
			PlayerPrefs.SetInt ("SetDefaultQualityLevel", 0);
		}
		
		setGameQualityLevel ();


		
		checkAndCreateMenuMusic ();
		
		checkAndShowRemoveAds ();
		
		
	


		singleplayer_text.text = Language.Get("SINGLE_PLAYER");
		multiplayer_text.text = Language.Get("MULTI_PLAYER");



	}

	public void exitButtonClicked(){
		exitPopUp_GO.SetActive(true);


		if(Application.platform == RuntimePlatform.Android && androidMode == "Google")
			gPlusIcon_GO.SetActive(false);

	}

	/// <summary>
	/// Maps the stored "GameQuality" onto QualitySettings. "Low" and "Medium" differ only in
	/// antialiasing, and any other string, such as "High", takes the last branch. Camera.main must
	/// exist and carry a BloomOptimized component, and bloom is switched off in every branch.
	/// </summary>
	public void setGameQualityLevel(){
		float masterTextureValue = 0.5f;
		
		if (PlayerPrefs.GetString("GameQuality", "Low") == "Low") {
			
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			
			QualitySettings.antiAliasing = 0;
			// A limit of 3 drops three mip levels, so a 2048 texture renders at 256.
			QualitySettings.masterTextureLimit = 3;
			
			
			Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = false;
			
		} 
		
		else if(PlayerPrefs.GetString("GameQuality", "Low")=="Medium"){
			
			
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			
			QualitySettings.antiAliasing = 4;
			QualitySettings.masterTextureLimit = 3;
			
			
			Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = false;
		}
		else {
			
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			
			QualitySettings.antiAliasing = 8;
			// (int)0.5f truncates to 0, which keeps full texture resolution.
			QualitySettings.masterTextureLimit = (int)masterTextureValue;
			Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled = false;
		}

	}

	/// <summary>
	/// Only ever hides the button; in any other case it keeps the active state set in the scene.
	/// </summary>
	public void checkAndShowRemoveAds(){
		if (Application.platform == RuntimePlatform.Android && androidMode=="Amazon")
		   removeAds_GO.SetActive(false);
		else if(PlayerPrefs.GetString("ShowAds","true") == "false"){
        	removeAds_GO.SetActive(false);
        }

	}
	
    public void createAndroidAd(){
     	if(androidMode == "Google")
     		    Instantiate(BannerAd,new Vector3(0,0,0),Quaternion.identity);      
    }

     /// <summary>
     /// In "Amazon" mode the player icon is hidden; in "Google" mode the leaderboard, the player
     /// icon and the G+ icon are shown.
     /// </summary>
     public void createAndroidLeaderboard(){

     	if(androidMode == "Amazon"){
     		playerIcon_GO.SetActive(false);
     	}
     	else if(androidMode == "Google"){
     		leaderboard_acheivements_android.SetActive(true);
            playerIcon_GO.SetActive(true);
			gPlusIcon_GO.SetActive(true);
     	}

    }

    public void rateUsAndroidClicked(){

    	if(androidMode == "Amazon")
         	Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p="+packageName);
     	else if(androidMode == "Google")
         	Application.OpenURL("https://play.google.com/store/apps/details?id="+packageName);  		
     		
    }

  	public void checkAndSaveDefaultLanguage(){
		// "NILL" marks that no language has been stored yet, so only the first detected language
		// is saved and later runs never overwrite it.
		if(PlayerPrefs.GetString("DefaultLanguage","NILL")=="NILL"){
			PlayerPrefs.SetString("DefaultLanguage",""+Language.CurrentLanguage());
		}
	}

	public void checkAndCreateMenuMusic(){
		if(PlayerPrefs.GetInt("GameMusic",1) == 1){
			// The tag check means a second instance is only created when no tagged music object
			// exists, including one that survived a scene load.
			GameObject[] musicArray = GameObject.FindGameObjectsWithTag("MenuMusic");
			if(musicArray.Length < 1)
				 Instantiate(menu_music,new Vector3(0,0,0),Quaternion.identity);
		}
		
	}
	
	/// <summary>
	/// Reads the preference after the checkbox has already changed it; values other than 0 and 1 do
	/// nothing.
	/// </summary>
	public void musicCheckboxClicked(){
		if(PlayerPrefs.GetInt("GameMusic",1) == 1){
			checkAndCreateMenuMusic();
		}else if(PlayerPrefs.GetInt("GameMusic",1) == 0){
			checkAndDestroyMenuMusic();
		}
	}

	public void checkAndDestroyMenuMusic(){
		if(PlayerPrefs.GetInt("GameMusic",1) == 0){
			GameObject[] musicArray = GameObject.FindGameObjectsWithTag("MenuMusic");
			for(var i =0 ; i<musicArray.Length; i++)
				Destroy(musicArray[i]);
		}
	}

	public void Update() {
		// Unity maps the Android back key to Escape, so this also opens the exit popup.
		if(Input.GetKeyDown(KeyCode.Escape)){
			exitButtonClicked();
		}
	}

	/// <summary>
	/// In "Amazon" mode, or on other platforms, "LoadLevel" keeps whatever value it had before, and
	/// the Loading scene opens that scene.
	/// </summary>
	public void removeAdsButtonClicked(){

		if (Application.platform == RuntimePlatform.Android && androidMode=="Amazon") {
		}else if(Application.platform == RuntimePlatform.Android && androidMode=="Google"){
			PlayerPrefs.SetString("LoadLevel","BillingImplementationExample");
		}
		else if(Application.platform == RuntimePlatform.IPhonePlayer){
			PlayerPrefs.SetString("LoadLevel","BillingExample_IOS");
		}
		
		Application.LoadLevel("Loading");
	}

    public void singlePlayerButtonClicked(){
		// "GameType" tells later scenes which mode was picked; both mode buttons go to CarUpgrade.
		PlayerPrefs.SetString("GameType","Offline");
		PlayerPrefs.SetString("LoadLevel","CarUpgrade");
        Application.LoadLevel("Loading");
	}

  	public void multiPlayerButtonClicked(){
		PlayerPrefs.SetString("GameType","Online");
		PlayerPrefs.SetString("LoadLevel","CarUpgrade");
		Application.LoadLevel("Loading");
	}

	public void optionsButtonClicked(){
		options_GO.SetActive(true);

		if(Application.platform == RuntimePlatform.Android && androidMode == "Google")
			gPlusIcon_GO.SetActive(false);
	}

	public void playClickSound(){
		if(soundEnabled == 1){
			// Requires an AudioSource on this same object.
			AudioSource clickAudio = GetComponent<AudioSource>();
			clickAudio.Play();	
		} 

	}

	public void moreGamesButtonClicked(){
		if(Application.platform == RuntimePlatform.Android)
			moreAndroidGamesClicked();
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
			Application.OpenURL("https://itunes.apple.com/in/developer/evteren-torvivia/idYOUR_DEVELOPER_ID");	
	}

	public void moreAndroidGamesClicked(){
		if(androidMode == "Google")
			Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
		else 
			Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=com.weltevio.xtremeracingincar&showAll=1");

	}


	public void facebookButtonClicked(){
			Application.OpenURL("https://www.facebook.com/Xtreme-Racing-In-Car-YOUR_PAGE_ID/");
	}

	public void twitterButtonClicked(){
			Application.OpenURL("https://twitter.com/weltevio99999");
	}

	public void instagramButtonClicked(){
			Application.OpenURL("https://i.instagram.com/weltevio99999/");

	}

	public void rateButtonClicked(){
		if(Application.platform == RuntimePlatform.Android)
			rateUsAndroidClicked();
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
			Application.OpenURL("https://itunes.apple.com/us/app/sr-ultimate-traffic-racer/idYOUR_APP_ID?ls=1&mt=8");	
	}

}
