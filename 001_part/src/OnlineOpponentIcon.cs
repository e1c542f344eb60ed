/*
 * Shows the online opponent's name and avatar on a UI Image. Awake picks PlayerPrefs keys and a
 * platform label for the device, and on Android in Amazon mode it turns image loading off. Start
 * runs as a coroutine: it waits for the public opponentName, opponentIconUrl and opponentPlatform
 * fields to be filled, then picks a label and either downloads the avatar from a URL or takes it
 * from Game Center. The disable, Destroy and pause handlers reset the opponent prefs to "None",
 * the value Start treats as absent.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class OnlineOpponentIcon : MonoBehaviour {
	int leaderboard_enabled;
	string playerId;
	bool imageloaded;
	bool checkForImage = true;
	Texture2D icon;
	string PLAYERICON_PREF;
	string OPPONENTICON_PREF;
	string PLAYERNAME_PREF;
	string OPPONENTNAME_PREF;
	public string opponentName;
	public string opponentIconUrl;
	public string opponentPlatform;
	Image imageIcon;
	public Text avatar_OpponentName;
	string platformName;

	void Awake(){
		imageIcon = this.gameObject.GetComponent<Image>();
		// On platforms other than Android and iPhone, the key fields stay null.
		if(Application.platform == RuntimePlatform.Android){
		    PLAYERICON_PREF = "GooglePlayerIconUrl";
			OPPONENTICON_PREF = "OpponentPlayerIconUrl";
			PLAYERNAME_PREF = "PlayerDisplayName";
			OPPONENTNAME_PREF = "OpponentDisplayName";
			// The mode defaults to Google when AndroidMode was never stored.
			platformName = PlayerPrefs.GetString("AndroidMode", "Google");
		}else if(Application.platform == RuntimePlatform.IPhonePlayer){
			PLAYERICON_PREF = "IOSGameCenterPlayerId";
			OPPONENTICON_PREF = "IOSGameCenterOpponentId";
			PLAYERNAME_PREF = "PlayerDisplayName";
			OPPONENTNAME_PREF = "OpponentDisplayName";
			platformName = "IOS";
		}
		if(Application.platform == RuntimePlatform.Android && platformName == "Amazon"){
			checkForImage = false;
		}
	}
	// Use this for initialization
	IEnumerator Start () {
 		// Gives other code one second to fill the opponent fields. If the platform is still
 		// "None", it waits two more seconds and reads once more, with no further retry.
 		yield return new WaitForSeconds(1);
		if(checkForImage){	
			string platformTemp = opponentPlatform;
			if(platformTemp == "None"){
				Debug.Log("Waing="+platformTemp);
				yield return new WaitForSeconds(2);
				platformTemp = opponentPlatform;
				Debug.Log("platformTemp="+platformTemp);
			}
			if(platformTemp == "Amazon"){
				checkForImage = false;
				avatar_OpponentName.text = Language.Get("OPPONENT");
				Debug.Log("Amazon="+platformTemp);
			}else if(platformTemp == "Google"){
				Debug.Log("Google="+platformTemp);
				// The name is set before the download starts and again after it, so it is visible
				// while the image loads.
				if(opponentName != "None"){
					avatar_OpponentName.text = opponentName;
					Debug.Log("avatar_OpponentName="+avatar_OpponentName);
				}
				playerId = opponentIconUrl;
				Debug.Log("playerId="+playerId);
				// When checkForImage is false the download is skipped; after a load it is cleared,
				// so the image is fetched at most once.
				if(playerId != "None" && checkForImage){ 
					WWW www = new WWW(playerId);
					yield return www;
					if (www.isDone) {
						// The sprite covers the whole texture, with its pivot at the centre and
						// 100 pixels per unit.
						imageIcon.sprite = Sprite.Create(www.texture,new Rect (0,0,www.texture.width,www.texture.height),new Vector2(0.5f,0.5f), 100);
					}
			 	 	checkForImage = false;
					if(opponentName != "None") avatar_OpponentName.text = opponentName;
				}
			}else if(platformTemp == platformName){
				Debug.Log("IOS="+platformTemp);
				if(opponentName != "None"){
					avatar_OpponentName.text = opponentName;
				}else{
					avatar_OpponentName.text = Language.Get("OPPONENT");
				}

				playerId = opponentIconUrl;
				if(Application.platform == RuntimePlatform.Android){
					if(playerId != "None" && checkForImage){ 
						WWW www = new WWW(playerId);
						yield return www;
						imageIcon.sprite = Sprite.Create(www.texture,new Rect (0,0,www.texture.width,www.texture.height),new Vector2(0.5f,0.5f), 100);
						checkForImage = false;
						if(opponentName != "None") avatar_OpponentName.text = opponentName;
					}
				}else if(Application.platform == RuntimePlatform.IPhonePlayer){
					if(GameCenterManager.IsPlayerAuthenticated && checkForImage){ 
						// On iPhone, opponentIconUrl holds a Game Center player id rather than a
						// URL, and it is looked up only when the local player is authenticated.
						GameCenterPlayerTemplate player = GameCenterManager.GetPlayerById(playerId);
						imageIcon.sprite = Sprite.Create(player.Avatar,new Rect (0,0,player.Avatar.width,player.Avatar.height),new Vector2(0.5f,0.5f), 100);
						checkForImage = false;
						if(opponentName != "None") avatar_OpponentName.text = opponentName;
					}
				}
			}
		}
	}
	void OnDisable(){
		// Clears the opponent's icon, name and platform prefs so that later reads find "None".
		PlayerPrefs.SetString(OPPONENTICON_PREF, "None");
		PlayerPrefs.SetString(OPPONENTNAME_PREF, "None");
		PlayerPrefs.SetString("OpponentPlatformName", "None");
		
	}
	void Destroy(){
		PlayerPrefs.SetString(OPPONENTICON_PREF, "None");
		PlayerPrefs.SetString(OPPONENTNAME_PREF, "None");
		PlayerPrefs.SetString("OpponentPlatformName", "None");
		
	}
	/// <summary>
	/// Applies the same reset when the application is paused.
	/// </summary>
	void OnApplicationPause(){
		PlayerPrefs.SetString(OPPONENTICON_PREF, "None");
		PlayerPrefs.SetString(OPPONENTNAME_PREF, "None");
		PlayerPrefs.SetString("OpponentPlatformName", "None");
	}
}
