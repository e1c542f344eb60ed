/*
 * Shows the local player's name and avatar on a UI Image, reading both from PlayerPrefs. Awake
 * selects the platform's pref keys and fills the name label early. Start then loads the avatar
 * once: on Android it downloads the image from a stored URL, and on iPhone it takes it from Game
 * Center. The disable, Destroy and pause handlers clear the opponent prefs, not the player's.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Online_PlayerIcon  : MonoBehaviour{
	int leaderboard_enabled;
	string playerId;
	bool imageloaded;
	Texture2D icon;
	string PLAYERICON_PREF;
	string OPPONENTICON_PREF;
	string PLAYERNAME_PREF;
	string OPPONENTNAME_PREF;
	Image imageIcon;
	string platformName;
	public Text avatar_PlayerName;
	bool checkForImage = true;

	void Awake(){
		imageIcon = this.gameObject.GetComponent<Image>();
		if(Application.platform == RuntimePlatform.Android){
		    PLAYERICON_PREF = "GooglePlayerIconUrl";
			OPPONENTICON_PREF = "OpponentPlayerIconUrl";
			PLAYERNAME_PREF = "PlayerDisplayName";
			OPPONENTNAME_PREF = "OpponentDisplayName";
			platformName = "Android";
		}else if(Application.platform == RuntimePlatform.IPhonePlayer){
			PLAYERICON_PREF = "IOSGameCenterPlayerId";
			OPPONENTICON_PREF = "IOSGameCenterOpponentId";
			PLAYERNAME_PREF = "PlayerDisplayName";
			OPPONENTNAME_PREF = "OpponentDisplayName";
			platformName = "IOS";
		}
		if(Application.platform == RuntimePlatform.Android && platformName == "Amazon"){
			checkForImage = false;
		}else{
		   // A stored name is shown at once; "None" marks that no name was saved.
		   if(PlayerPrefs.GetString(PLAYERNAME_PREF, "None") != "None"){
				avatar_PlayerName.text = PlayerPrefs.GetString(PLAYERNAME_PREF, "None");
			}
		}
	}
	// Use this for initialization
	IEnumerator Start () {
		if(checkForImage){	
			// On Android this pref holds an image URL, and on iPhone a Game Center player id.
			playerId = PlayerPrefs.GetString(PLAYERICON_PREF, "None");
			if(Application.platform == RuntimePlatform.Android){
				if(playerId != "None" && checkForImage){
					WWW www = new WWW(playerId);
					yield return www;
					imageIcon.sprite = Sprite.Create(www.texture,new Rect (0,0,www.texture.width,www.texture.height),new Vector2(0.5f,0.5f), 100);
					checkForImage = false;
					// The localized "YOU" is the fallback when no name key is stored.
					avatar_PlayerName.text = PlayerPrefs.GetString(PLAYERNAME_PREF, Language.Get("YOU"));
				}
			}else if(Application.platform == RuntimePlatform.IPhonePlayer){
				// Without Game Center authentication, no avatar is set and checkForImage stays
				// true.
				if(GameCenterManager.IsPlayerAuthenticated && checkForImage){ 
					GameCenterPlayerTemplate player = GameCenterManager.GetPlayerById(playerId);
					imageIcon.sprite = Sprite.Create(player.Avatar,new Rect (0,0,player.Avatar.width,player.Avatar.height),new Vector2(0.5f,0.5f), 100);
					checkForImage = false;
					avatar_PlayerName.text = PlayerPrefs.GetString(PLAYERNAME_PREF, Language.Get("YOU"));
				}
			}
		}
	}
	void OnDisable(){
		// Resets the opponent's icon, name and platform prefs to "None".
		PlayerPrefs.SetString(OPPONENTICON_PREF, "None");
		PlayerPrefs.SetString(OPPONENTNAME_PREF, "None");
		PlayerPrefs.SetString("OpponentPlatformName", "None");
	}
	void Destroy(){
		PlayerPrefs.SetString(OPPONENTICON_PREF, "None");
		PlayerPrefs.SetString(OPPONENTNAME_PREF, "None");
		PlayerPrefs.SetString("OpponentPlatformName", "None");
	}
	void OnApplicationPause(){
		PlayerPrefs.SetString(OPPONENTICON_PREF, "None");
		PlayerPrefs.SetString(OPPONENTNAME_PREF, "None");
		PlayerPrefs.SetString("OpponentPlatformName", "None");
	}
}
