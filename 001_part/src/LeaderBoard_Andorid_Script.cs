/*
 * Uploads the finished run's score to a Google Play leaderboard once the player has opted in. The
 * opt-in flag lives in the "leaderboard_enabled" pref: Awake connects if it is set, and the first
 * tap of the bottom button sets it and connects. Update waits for a connected state, then uploads
 * once per instance through updateGameStatistics, updateCurrentGameScore and one upload method.
 * The shared gameMode field holds the score key prefix, and the current-game score under it is
 * zeroed after upload and again on destroy.
 */
using UnityEngine;

public class LeaderBoard_Andorid_Script : MonoBehaviour {
	
	public Texture leaderboard_img_disabled;
	public Texture leaderboard_img_enabled;
	public Texture leaderboard_img;

	string ENDLESS_TITLE = "leaderboard_endless";
	string TIMETRIAL_TITLE = "leaderboard_time_trial";

	string ENDLESS_HIGHSCORE = "Endless_Highscore";
	string TIMETRIAL_HIGHSCORE = "TimeTrail_Highscore";

	string gameMode;
	/// <summary>
	/// Limits the upload in Update to the first frame that sees a connected state; Start resets it
	/// for each new instance.
	/// </summary>
	bool uploadedScore;

	int leaderboard_enabled;

	public void Awake(){
		// Read once per scene load; enableLeaderboard sets it with the pref.
		leaderboard_enabled = PlayerPrefs.GetInt("leaderboard_enabled", 0);
		
		if(leaderboard_enabled == 1){
			leaderboard_img = leaderboard_img_enabled;
			SA_Singleton<GooglePlayConnection>.instance.connect();
		}
	}

	public void Start () {		
		uploadedScore = false;
	}

	public void Update(){

		if(leaderboard_enabled == 1){

			if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
				if(!uploadedScore){
					
					leaderboard_img = leaderboard_img_enabled;
					updateGameStatistics();
					uploadedScore = true;
				}
			}
		}
		
	}

	public void updateGameStatistics(){

		string gameMode = PlayerPrefs.GetString ("GameMode", "Endless");
		int driveDir = PlayerPrefs.GetInt ("DriveDirections", 1);
		string Atmosphere = PlayerPrefs.GetString ("Atmosphere", "Day");

		// Builds the pref prefix GameOver_ScoreBoard saves the run's score under, e.g.
		// "Endless_2_Day_Highscore"; the board is chosen by GameMode alone.
		this.gameMode = gameMode+"_"+driveDir+"_"+Atmosphere+"_"+"Highscore";

		updateCurrentGameScore ();
	}

	public void updateCurrentGameScore(){

		//For only Android devices.
		if (Application.platform == RuntimePlatform.Android) {

			if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
					// Only GameMode "Endless" or "TimeTrail" match a board, so any other mode
					// submits nothing but still has its key zeroed below.
					if (PlayerPrefs.GetString ("GameMode", "Endless")+"_"+"Highscore" == ENDLESS_HIGHSCORE) {
						uploadEndlessScore();
					} else if(PlayerPrefs.GetString ("GameMode", "Endless")+"_"+"Highscore" == TIMETRIAL_HIGHSCORE) {
						uploadTimeTrialScore();
					}
			}
		}

		//Clear the current game after updating the statistics.
		PlayerPrefs.SetInt (this.gameMode + "_CurrentGame", 0);
	}

	public void uploadTimeTrialScore(){

		// Uses the prefix built in updateGameStatistics, so that must run first; if gameMode is
		// still null the key read is just "_CurrentGame".
		int gameScore = PlayerPrefs.GetInt (this.gameMode + "_CurrentGame", 0);
		// A missing key reads as 0, and zero or negative scores are never submitted.
		if (gameScore > 0) {
			SA_Singleton<GooglePlayManager>.instance.SubmitScore (TIMETRIAL_TITLE, gameScore);
		}
	}

	public void uploadEndlessScore() {
		
		int gameScore = PlayerPrefs.GetInt (this.gameMode + "_CurrentGame", 0);
		if (gameScore > 0) {
			SA_Singleton<GooglePlayManager>.instance.SubmitScore (ENDLESS_TITLE, gameScore);
		}
	}

	private void showLeaderBoardUI(){
		SA_Singleton<GooglePlayManager>.instance.ShowLeaderBoardsUI ();
	}

	public void enableLeaderboard(){
		PlayerPrefs.SetInt("leaderboard_enabled", 1);
		leaderboard_enabled = 1;
		SA_Singleton<GooglePlayConnection>.instance.connect();
	}

	void OnGUI(){
		//for leaderboard button
		if(Application.platform == RuntimePlatform.Android){
			GUI.backgroundColor = Color.clear;
			// The square button is 10% of the screen height, centred on the bottom edge: at 1080
			// high it is 108 px, with x = width/2 - 54.
			int leaderboard_btn_width = (int) (Screen.height * 0.1f);
			if(GUI.Button(new Rect((Screen.width / 2) - (leaderboard_btn_width/2), Screen.height-leaderboard_btn_width, leaderboard_btn_width, leaderboard_btn_width),leaderboard_img)){
				// The first tap only opts in and connects. Later taps reconnect and open the
				// leaderboards UI.
				if(leaderboard_enabled == 0){
					enableLeaderboard();
				}
				else{
					SA_Singleton<GooglePlayConnection>.instance.connect();
					showLeaderBoardUI();
				}
				
			}
		}
	}

	void OnDestroy(){
		PlayerPrefs.SetInt (this.gameMode + "_CurrentGame", 0);

		// Disconnects once the player has opted in, which connected.
		if(leaderboard_enabled == 1){
			SA_Singleton<GooglePlayConnection>.instance.disconnect();
		}
	}
}
