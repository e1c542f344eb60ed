using UnityEngine;
using UnionAssets.FLE;

/// <summary>
/// iOS score uploader. It submits the last game's score once status shows Game Center is available.
/// </summary>
public class Leaderboard_IOS_Script : MonoBehaviour {
	
	public Texture leaderboard_img;
	public Texture leaderboard_img_enabled;

	string ENDLESS_TITLE = "YOUR_ENDLESS_LEADERBOARD_ID";
	string TIMETRIAL_TITLE = "YOUR_TIMETRIAL_LEADERBOARD_ID";

	string ENDLESS_HIGHSCORE = "Endless_Highscore";
	string TIMETRIAL_HIGHSCORE = "TimeTrail_Highscore";

	string gameMode;
	bool status;

	bool uploadedScore;
	/// <summary>
	/// Each instance registers its own handlers and inits Game Center as it wakes, and removes
	/// the handlers when it is destroyed.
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
		uploadedScore = false;
	}

	public void Update(){

		// The upload runs once, on the first frame after status turns true.
		if(!uploadedScore){
			if(status){
				updateGameStatistics();
				uploadedScore = true;
			}
		}
	}

	private void OnLeaderBoardScoreLoaded(CEvent e) {
		ISN_PlayerScoreLoadedResult result = e.data as ISN_PlayerScoreLoadedResult;
		// A successful score load also counts as signed in and swaps the button image.
		if(result.IsSucceeded) {
			status = true;
			leaderboard_img = leaderboard_img_enabled;
			
		}
	}
	
	private void OnPlayerScoreLoaded(ISN_PlayerScoreLoadedResult result) {
		if(result.IsSucceeded) {

			status = true;
		}
	}
	
	private void OnAuthFinished(ISN_Result res) {
		// status gates uploads, and a failed sign-in turns it back off.
		if(res.IsSucceeded) {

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

	public void updateGameStatistics(){
		
		string gameMode = PlayerPrefs.GetString ("GameMode", "Endless");

		// The pref prefix GameOver_ScoreBoard saves the run's score under. Only GameMode values
		// "Endless" and "TimeTrail" match a leaderboard. Any other value uploads nothing but still
		// clears its key.
		this.gameMode = gameMode+"_"+PlayerPrefs.GetInt ("DriveDirections", 2)+"_"+PlayerPrefs.GetString ("Atmosphere", "Day")+"_"+"Highscore";
		
		updateCurrentGameScore ();

	}
	
	public void updateCurrentGameScore(){
		
		//For only iOS devices.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			if(status == true)
			{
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
	
	public void uploadTimeTrialScore() {
		int gameScore = PlayerPrefs.GetInt (this.gameMode + "_CurrentGame", 0);
		
		// Zero or negative scores are never reported.
		if (gameScore > 0) {
			GameCenterManager.ReportScore (gameScore, TIMETRIAL_TITLE);
		}
	}
	
	public void uploadEndlessScore() {
		int gameScore = PlayerPrefs.GetInt (this.gameMode + "_CurrentGame", 0);
		
		if (gameScore > 0) {
			GameCenterManager.ReportScore (gameScore, ENDLESS_TITLE);
		}
	}
	
	private void showLeaderBoardUI(){
		GameCenterManager.ShowLeaderboards();
	}
	
	void OnGUI(){
		//for leaderboard button
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			GUI.backgroundColor = Color.clear;
			// Same layout as the Android button: a square a tenth of the screen height, centred at
			// the bottom.
			int leaderboard_btn_width = (int) (Screen.height * 0.1f);
			if(GUI.Button(new Rect((Screen.width / 2) - (leaderboard_btn_width/2), Screen.height-leaderboard_btn_width, leaderboard_btn_width, leaderboard_btn_width),leaderboard_img)){
				
				showLeaderBoardUI();
			}
		}
	}
	
	void OnDestroy(){
		
		PlayerPrefs.SetInt (this.gameMode + "_CurrentGame", 0);
		GameCenterManager.Dispatcher.removeEventListener("game_center_leaderboard_score_loaded", OnLeaderBoardScoreLoaded);
		GameCenterManager.OnAuthFinished -= OnAuthFinished;
		
	}
}
