/*
 * Fills an avatar image and name label from prefs saved by the leaderboard home scripts. Awake
 * picks pref keys by platform and turns loading off when no player icon is stored. Start runs as a
 * coroutine: on Android it downloads the stored URL, and on iOS it uses the authenticated Game
 * Center player's avatar. Tapping the avatar opens the leaderboards only while no icon is stored,
 * and destroy or pause resets the opponent and platform prefs to "None".
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Leaderboard_Avatar_Script : MonoBehaviour {
	
	int leaderboard_enabled;
	string playerId;
	bool imageloaded = false;
	Texture2D icon;

	string PLAYERICON_PREF;
	string OPPONENTICON_PREF;

	string PLAYERNAME_PREF;
	string OPPONENTNAME_PREF;

	string platformName;

	/// <summary>
	/// Cleared in Awake when no icon pref exists, or after an image attempt, so Start skips or
	/// stops loading.
	/// </summary>
	bool checkForImage = true;
	Image imageIcon;

	public LeaderBoard_Andorid_Script_Home leaderboard_androidScript;
	public Leaderboard_IOS_Script_Home leaderboard_iosScript;

	public Text avatar_Name;

	void Awake(){

		imageIcon = gameObject.GetComponent<Image>();

		if (Application.platform == RuntimePlatform.Android) {
			PLAYERICON_PREF = "GooglePlayerIconUrl";
			OPPONENTICON_PREF = "OpponentPlayerIconUrl";

			PLAYERNAME_PREF = "PlayerDisplayName";
			OPPONENTNAME_PREF = "OpponentDisplayName";

			platformName =  PlayerPrefs.GetString("AndroidMode", "Google");
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			PLAYERICON_PREF = "IOSGameCenterPlayerId";
			OPPONENTICON_PREF = "IOSGameCenterOpponentId";

			PLAYERNAME_PREF = "PlayerDisplayName";
			OPPONENTNAME_PREF = "OpponentDisplayName";

			platformName = "IOS";
		}

		// "None" is the sentinel these scripts use for an unset icon or id.
		if (PlayerPrefs.GetString (PLAYERICON_PREF, "None") == "None") {
			checkForImage = false;
		}
	}

	IEnumerator Start () {

		if (checkForImage) {

			// Shows the stored name, or "You" if none is saved, before any image loads.
			avatar_Name.text = PlayerPrefs.GetString(PLAYERNAME_PREF, "You");
			playerId = PlayerPrefs.GetString(PLAYERICON_PREF, "None");

			if (Application.platform == RuntimePlatform.Android) {


				if(playerId != "None"){
					if(checkForImage){
						// On Android the icon pref holds a URL; the coroutine resumes when the
						// download ends, whether it succeeded or failed.
						WWW www = new WWW(playerId);
						yield return www;
						// Uses the whole downloaded texture, with the pivot at the centre and 100
						// pixels per unit. A failed download keeps the image as it was.
						if (string.IsNullOrEmpty(www.error))
							imageIcon.sprite = Sprite.Create(www.texture, new Rect(0.0f, 0.0f, www.texture.width, www.texture.height), new Vector2(0.5f, 0.5f), 100.0f);
						checkForImage = false;
						// Falls back to an empty name here, unlike the "You" default above.
						avatar_Name.text = PlayerPrefs.GetString(PLAYERNAME_PREF, "");
					}
				}
			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				// Checked only once, when Start runs; if Game Center is not yet authenticated, no
				// later retry happens.
				if (GameCenterManager.IsPlayerAuthenticated && checkForImage) {
					// On iOS the icon pref holds a Game Center player id rather than a URL.
					GameCenterPlayerTemplate player = GameCenterManager.GetPlayerById(playerId);

					imageIcon.sprite = Sprite.Create(player.Avatar, new Rect(0.0f, 0.0f, player.Avatar.width, player.Avatar.height), new Vector2(0.5f, 0.5f), 100.0f);
					checkForImage = false;
					avatar_Name.text = PlayerPrefs.GetString(PLAYERNAME_PREF, "");
				}
			}
		}
	}

	public void avatarButtonClicked(){
		// With no stored icon, the tap goes to the home leaderboard script for the current
		// platform.
		if (PlayerPrefs.GetString (PLAYERICON_PREF, "None") == "None") {
			if (Application.platform == RuntimePlatform.Android) {
				leaderboard_androidScript.leaderboardButtonClicked ();
			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				leaderboard_iosScript.showLeaderBoardUI ();
			}
		}
	}

	void OnDestroy(){
		PlayerPrefs.SetString ("OpponentPlayerIconUrl", "None");
		PlayerPrefs.SetString("OpponentGameCenterPlayerId", "None");

		PlayerPrefs.SetString("PlatformName", "None");
	}

	void OnApplicationPause(){
		// Applies the same resets as OnDestroy, also when the application pause callback runs.
		PlayerPrefs.SetString ("OpponentPlayerIconUrl", "None");
		PlayerPrefs.SetString("OpponentGameCenterPlayerId", "None");
		
		PlayerPrefs.SetString("PlatformName", "None");
	}

}
