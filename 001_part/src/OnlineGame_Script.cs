/*
 * Drives the HUD and pause flow of an online race. Each frame, while neither side has won, Update
 * reads the distance, the lead and the speed from the car's VehicleController_OnlineScript, which
 * Start finds, and draws them into the two progress bars and the speed label. The pause, options,
 * resume and menu handlers switch the menu objects on and off, silence game audio and set
 * Time.timeScale. Pause and hideAllControls freeze the game at 0, while resume and menu set it
 * back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnlineGame_Script : MonoBehaviour
{
	public GameObject pauseBtn_GO;
	public GameObject inputController_GO;
	private VehicleController_OnlineScript vehicleScript;
	private GameObject transparent_back_obj;
	public GameObject transparent_back;
	public bool gamePaused;
	private int resumecount = 3;
	private bool showPauseMenu;
	public GameObject speed_GO;
	public Text speed_text;
	public GameObject pauseMenu_Obj;
	public GameObject optionsMenu_Obj;
	private bool showOptionsMenu;
	private float RESUME_BASETIME;
	public GameObject menu_music;
	public Image opponentBar;
	public Image playerBar;
	private GameObject player_GO;
	private float opponentDist;
	/// <summary>
	/// Gap at which a bar is full; larger gaps are clamped to it.
	/// </summary>
	private float MAXDISTANCE = 500;
	private float fillFactor;
	
	// Use this for initialization
	void  Start (){
		// Takes the first object tagged Car, and every method after Start uses the vehicle script
		// read here.
		player_GO = GameObject.FindGameObjectWithTag("Car");
		vehicleScript = player_GO.GetComponent<VehicleController_OnlineScript>();
	}
	
	// Update is called once per frame
	void  Update (){
		//result
		if(!vehicleScript.playerWon && !vehicleScript.opponentWon)
		{
			opponentDist = vehicleScript.opponentDistance;
			opponentDist = Mathf.Clamp(opponentDist, -MAXDISTANCE, MAXDISTANCE);
			// Example: a gap of 250 gives 0.5, and a gap of 800 is clamped to 500 and gives 1.
			// Only the leader's bar is filled; the other bar is set to 0.
			fillFactor = opponentDist/MAXDISTANCE;
			
			if(vehicleScript.leading)
			{
				playerBar.fillAmount = fillFactor;
				opponentBar.fillAmount = 0;
			}else{
				playerBar.fillAmount = 0;
				opponentBar.fillAmount = fillFactor;
			}
			speed_text.text = vehicleScript.currentSpeed+"Kmph";
		}
	}
	public void pauseButtonClicked(){
			inputController_GO.SetActive(false);
			destroyGameMusic();
			vehicleScript.destroyGameSound();
			
			// The overlay is kept in a field so that resumeButtonClicked can destroy it.
			transparent_back_obj = Instantiate(transparent_back, new Vector3 (0, 0, -20), Quaternion.identity);
			gamePaused = true;
			//hide the pause button	
			pauseBtn_GO.SetActive(false);
			showPauseMenu = true;
			pauseMenu_Obj.SetActive(true);
			
			hideScoreBoard();
			//stop the timer
			Time.timeScale = 0.0f;
	}
	/// <summary>
	/// Freezes the game and hides the controls like pauseButtonClicked, but creates no overlay and
	/// shows no pause menu.
	/// </summary>
	public void hideAllControls(){
		inputController_GO.SetActive(false);
		destroyGameMusic();
		vehicleScript.destroyGameSound();
		gamePaused = true;
		hideScoreBoard();
		pauseBtn_GO.SetActive(false);
		Time.timeScale = 0.0f;
	}
	public void resumeButtonClicked()
	{
		// Resets the countdown field and records real time, which keeps advancing while timeScale
		// is 0.
		resumecount = 3;
		Destroy(transparent_back_obj);
		transparent_back_obj.GetComponent<GUITexture>().enabled = false;
		//time has passed between
		RESUME_BASETIME = Time.realtimeSinceStartup  ;
		showPauseMenu = false;
		pauseMenu_Obj.SetActive(false);
		showOptionsMenu = false;
		optionsMenu_Obj.SetActive(false);		
		// Undo what pause hid and froze.
		speed_GO.SetActive(true);
		// Restores the scale that hideScoreBoard set to zero.
		inputController_GO.transform.localScale = Vector3.one;
		inputController_GO.SetActive(true);
		pauseBtn_GO.SetActive(true);
		Time.timeScale = 1.0f;
	}
	public void optionsButtonClicked(){
		showPauseMenu = false;
		pauseMenu_Obj.SetActive(false);
		showOptionsMenu = true;
		optionsMenu_Obj.SetActive(true);
		
	}
	public void menuButtonClicked(){
		// Time.timeScale carries over across scene loads, so it is set back to 1 before leaving;
		// otherwise the next scene would start frozen.
		Time.timeScale = 1.0f;
		checkAndCreateMenuMusic();
		destroyGameMusic();
		vehicleScript.destroyGameSound();
		// Stores "CarUpgrade" under the LoadLevel key, then switches to the Loading scene.
		PlayerPrefs.SetString("LoadLevel", "CarUpgrade");
		Application.LoadLevel("Loading");
	}

	void checkAndCreateMenuMusic()
	{
		//background music
		if(PlayerPrefs.GetInt("GameMusic",1) == 1)
		{
			GameObject[] backgroundMusics = GameObject.FindGameObjectsWithTag ("MenuMusic");

			if(backgroundMusics.Length < 1){
				Instantiate(menu_music, new Vector3 (0, 0, 0), Quaternion.identity);
			}
		}
	}
	void destroyGameMusic()
	{
		// When GameMusic is 0, nothing is destroyed, including objects tagged RainStrom.
		if(PlayerPrefs.GetInt("GameMusic",1) == 1)
		{
			//destroy all game music gameobjects
			GameObject[] gameSounds = GameObject.FindGameObjectsWithTag ("GameMusic");
			
			for (var i = 0 ; i < gameSounds.Length ; i ++) {
				Destroy(gameSounds[i]);
			}
			
			GameObject[] rainStorms = GameObject.FindGameObjectsWithTag ("RainStrom");
			
			for (var i = 0 ; i < rainStorms.Length ; i ++) {
				Destroy(rainStorms[i]);
			}
		}
	}
	
	private void hideScoreBoard(){
		speed_GO.SetActive(false);
		// Pause both shrinks the controller to zero scale and deactivates it; resumeButtonClicked
		// undoes both.
		inputController_GO.transform.localScale = Vector3.zero;
	}
}
