using UnityEngine;

using UnityEngine.UI;
using UnionAssets.FLE;

/// <summary>
/// Home-screen Game Center button. On sign-in it caches the player id and name for
/// Leaderboard_Avatar_Script.
/// </summary>
public class Leaderboard_IOS_Script_Home : MonoBehaviour {

	public Image leaderboard_img;
	public Sprite leaderboard_img_enabled;
	
	string gameMode;
	bool status;

	/// <summary>
	/// Each visit's instance registers its own handlers and inits Game Center as it wakes, and
	/// removes the handlers when it is destroyed.
	/// </summary>
	bool IsInited = false;

	public void Awake(){
		if(!IsInited) {
			
			
			GameCenterManager.Dispatcher.addEventListener("game_center_leaderboard_score_loaded", OnLeaderBoardScoreLoaded);
			//register for events
			
			GameCenterManager.OnAuthFinished += OnAuthFinished;
			
			//init game center, you have to call this one in order to start using game center
			//it's safe to init GC more then once
			GameCenterManager.init();
			
			IsInited = true;
		}
	}
	
	public void Start () {

		string gameMode = PlayerPrefs.GetString ("GameMode", "Endless");
		this.gameMode = gameMode+"_"+"Highscore";

	}

	public void savePlayerIconUrl(){
		IOSPlayerLocalTemplate player = GameCenterManager.Player;

		string playerId = player.PlayerId;
		PlayerPrefs.SetString("IOSGameCenterPlayerId", playerId);

		PlayerPrefs.SetString("PlayerDisplayName", player.DisplayName);
	}

	private void OnLeaderBoardScoreLoaded(CEvent e) {
		ISN_PlayerScoreLoadedResult result = e.data as ISN_PlayerScoreLoadedResult;
		if(result.IsSucceeded) {
			leaderboard_img.sprite = leaderboard_img_enabled;
			
		}
	}
	
	private void OnPlayerScoreLoaded(ISN_PlayerScoreLoadedResult result) {
		if(result.IsSucceeded) {
		}
	}
	
	private void OnAuthFinished(ISN_Result res) {
		// Only a successful sign-in saves the player id and display name.
		if(res.IsSucceeded) {
			
			savePlayerIconUrl();
			status = true;
		} else {
			status = false;
		}
	}
	
	private void OnScoreSubmited(ISN_Result result) {
		GameCenterManager.OnScoreSubmitted -= OnScoreSubmited;
		
		if(result.IsSucceeded) {
			Debug.Log("Score Submited");
		} else {
			Debug.Log("Score Submit Failed");
		}
	}

	public void showLeaderBoardUI(){
		// If Game Center is not yet initialised, this call only registers and inits it. The
		// leaderboard opens on a later tap.
		if(!IsInited) {

			
			GameCenterManager.Dispatcher.addEventListener("game_center_leaderboard_score_loaded", OnLeaderBoardScoreLoaded);
			//register for events
			
			GameCenterManager.OnAuthFinished += OnAuthFinished;
			
			//init game center, you have to call this one in order to start using game center
			//it's safe to init GC more then once
			GameCenterManager.init();
			IsInited = true;
		} else {
			GameCenterManager.ShowLeaderboards();
		}
	}
	
	void OnDestroy(){
		
		// Clears the last game's score when the home screen is left.
		PlayerPrefs.SetInt (this.gameMode + "_CurrentGame", 0);
		GameCenterManager.Dispatcher.removeEventListener("game_center_leaderboard_score_loaded", OnLeaderBoardScoreLoaded);
		GameCenterManager.OnAuthFinished -= OnAuthFinished;
		
	}
}
