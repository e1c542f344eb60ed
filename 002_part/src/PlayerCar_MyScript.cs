/*
 * Runs the play scene for the player's car, configuring it from PlayerPrefs. Awake spawns the
 * stored car's prefab before Start reads its CarControl_MyScript. Start sets quality and lighting,
 * then arranges the HUD and timers for the stored game mode. Update plays a real-time 3-2-1-GO
 * countdown before play, and OnGUI plays the same countdown after a resume. Pausing sets
 * Time.timeScale to 0 and resuming sets it back to 1. Music objects are found and created by tag,
 * and this class shares speed, distance, sound and score state with the static
 * CarControl_MyScript.carControl_Instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityStandardAssets.ImageEffects;

[System.Serializable]
public class PlayerCar_MyScript : MonoBehaviour
{

	/// <summary>
	/// A car's position in this list is the index used into carslist_prefabs, so both arrays must
	/// list the cars in the same order; setCarIndex matches the stored SelectedCar name against
	/// these entries.
	/// </summary>
	private String[] carslist = { "Cenzo_CR200", "Jeep_Wrangler_Rubicon", "Ceptre_ZZ650", "Dodge_Ram_Offroad", "Mitsubishi_Evolution", "Hummer_H1_Alpha",
		"Chevrolet_Corvette_ZR1", "BMW_X5", "Toyota_GT86", "BMW_M6", "Range_Rover", "Dodge_Viper_ACR", "Maserati_Granturismo", "Lamborghini_Reventon", "Koenigsegg_Agera"  };
	public GameObject[] carslist_prefabs;
	public string selectedCar;
	public CarUpgradeLevel_SetandGet setterAndGetter;
	public CreateNewTrafficObject createtraffic_script;
	public GameObject camera_Obj;
	/// <summary>
	/// Written by setCarIndex only when the stored name matches an entry; otherwise it keeps its
	/// current value, which is 0 unless set in the Inspector.
	/// </summary>
	public int car_index;
	private String DISTANCE_LEFT;
	/// <summary>
	/// Replaced in Awake by the spawned player car instance, which Start then reads
	/// CarControl_MyScript from.
	/// </summary>
	public GameObject car;
	public Texture pause_img;
	public CarControl_MyScript carControlScript;
	public GameObject menu_music;
	public GameObject game_music;
	public GameObject game_music_rain;
	public GameObject game_music_rain_strom;
	public GameObject siren_music;
	public Texture empty_texture;
	public Texture camera_img;
	public GameObject iosSaveImage_obj;
	public Text killed_text;
	public GameObject killed_GO;
	private GameObject transparent_back_obj;
	public GameObject transparent_back;

	private float distleft;
	public GameObject controls_GO;
	public GameObject soundtext;
	public GameObject musictext;
	public Text resume_countdown;
	public Texture unchecked_img;
	public Texture checked_img;
	public Text speedText;
	public GameObject speed_GO;

	public Text distanceText;
	public GameObject distance_GO;

	public int dailyBonus;
	public GameObject speedCash_GO;
	public GameObject score_GO;
	public GameObject opponentDist_GO;
	public GameObject oppositeTime_GO;
	public bool playerdeath;

	public GameObject showCashPrize;
	/// <summary>
	/// True between pauseButtonClicked or hideControls and startGameFromResume.
	/// </summary>
	public bool gamePaused;
	public bool showPauseMenu;
	public bool showOptionsMenu;
	/// <summary>
	/// Music and sound preferences as 1 for on and 0 for off, loaded in Start; sound is also
	/// mirrored on the car control instance.
	/// </summary>
	public int music;
	public int sound;

	public GameObject directionallight1;
	public GameObject directionallight2;
	public GameObject directionallight3;
	public GameObject directionallight4;
	public GameObject createTraffic_GO;
	public GameObject theifBusted_GO;

	/// <summary>
	/// Zero means no resume countdown is running; while above zero it holds the real time of the
	/// last countdown tick, and OnGUI counts down from it.
	/// </summary>
	public float RESUME_BASETIME = 0f;
	/// <summary>
	/// Counts 3, 2, 1, then 0 shows GO, and -1 ends the countdown; both the start and resume
	/// countdowns reset it to 3.
	/// </summary>
	public int resumecount = 3;

	public GameObject screenshot_obj;
	public GameObject androidCameraAndGallery_obj;
	public GameObject androidShareImageAndText_obj;
	public GameObject androidDialogAndPopup_obj;

	/// <summary>
	/// Stays false until the opening countdown reaches -1, and while false Update keeps calling
	/// showCountAndGoText.
	/// </summary>
	public bool gameStarted = false;

	/// <summary>
	/// Real time of the last opening-countdown tick, seeded at the end of Start.
	/// </summary>
	public float curr_time;
	/// <summary>
	/// Target distance in km for Challenge mode, compared against the car's travelled distance in
	/// setDistanceLeftText.
	/// </summary>
	public int challenge_distance;

	public GameObject pauseBtn_GO;

	public GameObject leaderboard_acheivements_android;
	public GameObject leaderboard_acheivements_ios;
	public bool leaderboardCreated = false;

	public FadingCanvasScript fadeObject_script;

	public GameObject pauseMenu_Obj;
	public GameObject optionsMenu_Obj;
	public GameObject timeLeft_GO;
	public GameObject timeLeft_text_GO;
	public Time_CountDown_MyScript timeTrail_script;
	public GameObject inputController_GO;
	public GameObject fadeObject;

	//****Temporary use variables
	private float pausebtn_size;
	private float screenheight_half;

	public string gameMode;

	public GameObject gameOverScreen_GO;
	public GameObject challengeScreen_GO;
	public GameObject policeChaseScreen_GO;
	public GameObject oneOnOne_GO;
	public GameObject theifCaptured_GO;

	private int gui_btnwidth;
	private int gui_btnheight;
	private float gui_bombSize;

	/// <summary>
	/// Selects which Android share and leaderboard objects are created; "Amazon" creates none and
	/// "Google" creates five.
	/// </summary>
	private String androidMode;


	public GameObject scoreMultiplierImage_GO;

	/// <summary>
	/// The bomb and shield flags are kept mutually exclusive by the show methods, and powerUp_img
	/// is cleared only when neither flag is set.
	/// </summary>
	public bool bombActivated = false;
	public Texture powerUp_img;
	public Texture bombActivatedTexture;
	public Texture powerUpEmptyTexture;
	public GameObject bombExplosionEffect;

	public GameObject sheildEffect;
	public bool sheildActivated = false;
	public Texture sheildActivatedTexture;

	public bool showPowerUps = false;

	public Sprite enabled_Checkbox;
	public Sprite disabled_Checkbox;
	public Image gameSoundCheckbox;
	public Image gameMusicCheckbox;


	public GameObject powerUp_GO;

	public GameObject nitro_GO;

	public GameObject topBack_GO;


	/// <summary>
	/// Runs before Start, so the player car already exists when Start calls car.GetComponent; a
	/// name missing from carslist leaves car_index unchanged.
	/// </summary>
	public virtual void  Awake()
	{
		selectedCar = PlayerPrefs.GetString("SelectedCar", "Cenzo_CR200");

		setCarIndex();
		setSelectedCarPrefab();
	}


	/// <summary>
	/// Applies stored settings in order: quality, lighting, then mode-specific HUD and timers, then
	/// audio, and finally hides the HUD until the countdown ends.
	/// </summary>
	public virtual void  Start()
	{
		setGameQualityLevel();

		androidMode = PlayerPrefs.GetString("AndroidMode", "Google");

		// These are integer divisions; for example a height of 1080 gives 1080 / 7 = 154 before
		// the float is stored.
		gui_btnwidth = Screen.width / 6;
		gui_btnheight = Screen.height / 12;
		gui_bombSize = Screen.height / 7;

		dailyBonus = PlayerPrefs.GetInt("DailyBonus", 0);

		fadeObject_script = fadeObject.GetComponent <FadingCanvasScript>();
		setAtmosphere();

		pausebtn_size = Screen.height / 9;
		screenheight_half = Screen.height / 2;

		resume_countdown.enabled = false;



		// The upgrade helper is found by tag at runtime rather than assigned in the Inspector.
		GameObject go_setterandgetter = GameObject.FindGameObjectWithTag("SetterAndGetter");

		setterAndGetter = go_setterandgetter.GetComponent <CarUpgradeLevel_SetandGet>();

		createtraffic_script = createTraffic_GO.GetComponent <CreateNewTrafficObject>();
		carControlScript = car.GetComponent <CarControl_MyScript>();

		gamePaused = false;
		showPauseMenu = false;
		pauseMenu_Obj.SetActive(false);
		showOptionsMenu = false;
		optionsMenu_Obj.SetActive(false);
		music = PlayerPrefs.GetInt("GameMusic", 1);
		// Sound is copied both to this script and to the car control's shared instance;
		// SoundButtonClicked updates both with the stored preference.
		CarControl_MyScript.carControl_Instance.gameSound = sound = PlayerPrefs.GetInt("GameSound", 1);
		powerUp_GO.SetActive(false);
		nitro_GO.SetActive(false);

		gameMode = PlayerPrefs.GetString("GameMode", "Endless");

		// Challenge reads its target distance (default 1 km) and spawns the cash prize display;
		// OneOnOne removes the distance panel, hides kills and score, disables the pause button
		// image and charges the bet.
		if (gameMode == "Challenge")
		{
			challenge_distance = PlayerPrefs.GetInt("Challenge_Distance", 1);

			Instantiate(showCashPrize, new Vector3(0, 0.75f, 0), Quaternion.identity);
		}else if (gameMode == "OneOnOne"){
			opponentDist_GO.SetActive(true);
			this.destroyDistanceGO();
			killed_GO.SetActive(false);
			score_GO.SetActive(false);

			pauseBtn_GO.GetComponent <Image>().enabled = false ;

			deductBetCoins();
		}else if(gameMode == "PoliceChase"){
			this.destroyDistanceGO();
		}

		// For TimeTrail and Endless the power-up and nitro objects are hidden again and the score
		// board is switched on.
		if (gameMode == "TimeTrail" || gameMode == "Endless")
		{
			showPowerUps = false;
			powerUp_GO.SetActive(false);
			nitro_GO.SetActive(false);

			score_GO.SetActive(true);
		}

		// TimeTrail, Challenge and PoliceChase use the countdown timer; every other mode destroys
		// timeLeft_GO, which is why the time text helpers null-check it.
		if (gameMode == "TimeTrail")
		{
			killed_GO.SetActive(false);
			timeTrail_script = timeLeft_text_GO.GetComponent <Time_CountDown_MyScript>();
		}else if (gameMode == "Challenge"){
			killed_GO.SetActive(false);
			timeTrail_script = timeLeft_text_GO.GetComponent <Time_CountDown_MyScript>();
		}else if (gameMode == "PoliceChase"){
			timeTrail_script = timeLeft_text_GO.GetComponent <Time_CountDown_MyScript>();

			createTheifCar();
		}else{
			killed_GO.SetActive(false);
			Destroy(timeLeft_GO);
		}


		// A DriveDirections value of 2 (the default) turns on the opposite-lane timer display.
		if (PlayerPrefs.GetInt("DriveDirections", 2) == 2)
			oppositeTime_GO.SetActive(true);

		if (dailyBonus == 1)
			speedCash_GO.SetActive(true);

		// Menu music is removed before game music is created, so the menu music and the game music
		// are never left playing together after this call.
		destroyMenuMusic();
		checkAndCreateGameMusic();
		carControlScript.checkAndCreateGameSound();

		// This baseline is taken after the setup above, so the first "3" stays on screen for one
		// real second from here.
		curr_time = Time.realtimeSinceStartup;
		resumecount = 3;

		// The HUD stays hidden until showCountAndGoText reaches -1 and calls showScoreBoard.
		hideScoreBoard();

		increaseGamePlayedCount();
	}


	/// <summary>
	/// Subtracts the stored bet from the stored coin total and saves the result as is; for example
	/// 500 coins with a 200 bet leaves 300.
	/// </summary>
	public virtual void  deductBetCoins()
	{
		int totalCoins = PlayerPrefs.GetInt("TotalCoins", 0);
		totalCoins -= PlayerPrefs.GetInt("BetAmount", 0);

		PlayerPrefs.SetInt("TotalCoins", totalCoins);
	}


	/// <summary>
	/// Low and Medium differ only in antialiasing (0 versus 4 samples), and any other stored value
	/// gets the high settings; bloom is disabled in every branch.
	/// </summary>
	public virtual void  setGameQualityLevel()
	{
		float masterTextureLimit = 0.5f;
		if (PlayerPrefs.GetString("GameQuality", "Low") == "Low")
		{
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			QualitySettings.antiAliasing = 0;
			// A master texture limit of 3 drops the top three mip levels, so textures render at
			// one eighth of their size.
			QualitySettings.masterTextureLimit = 3;
			Camera.main.GetComponent <BloomOptimized>().enabled = false;
		}else if (PlayerPrefs.GetString("GameQuality", "Low") == "Medium"){
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
			QualitySettings.antiAliasing = 4;
			QualitySettings.masterTextureLimit = 3;
			Camera.main.GetComponent <BloomOptimized>().enabled = false;
		}else{
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
			QualitySettings.antiAliasing = 8;
			// Casting 0.5f to int truncates it to 0, which means full-resolution textures.
			QualitySettings.masterTextureLimit = (int)masterTextureLimit;
			Camera.main.GetComponent <BloomOptimized>().enabled = false;
		}
	}


	/// <summary>
	/// Only raises a flag; CreateNewTrafficObject does the spawning.
	/// </summary>
	public virtual void  createTheifCar()
	{
		createtraffic_script.createTheifCar = true;
	}


	public virtual void  destroyDistanceGO()
	{
		Destroy(distance_GO);
	}


	public virtual void  increaseGamePlayedCount()
	{
		int totalGamesPlayed = PlayerPrefs.GetInt("TotalGamesPlayed", 0);
		totalGamesPlayed++;

		PlayerPrefs.SetInt("TotalGamesPlayed", totalGamesPlayed);
	}


	/// <summary>
	/// Uses realtimeSinceStartup so the countdown ticks at one step per real second whatever
	/// Time.timeScale is. Example: a count of 3 shows "3", then "2" and "1", then "GO !!" at 0; at
	/// -1 it sets gameStarted, restores the pause button and shows the HUD.
	/// </summary>
	public virtual void  showCountAndGoText()
	{
		if ((curr_time + 1) < Time.realtimeSinceStartup)
		{
			curr_time = Time.realtimeSinceStartup;
			resumecount--;
		}

		if (resumecount < 0)
		{
			gameStarted = true;
			this.pauseBtn_GO.transform.localScale = Vector3.one;
			this.topBack_GO.SetActive(true);
			resume_countdown.enabled = false;
			resume_countdown.text = String.Empty;
			showScoreBoard();
		}else if (resumecount == 0)
		{
			resume_countdown.enabled = true;
			resume_countdown.text = Language.Get("GO") + " !!";
		}else
		{
			resume_countdown.enabled = true;

			this.pauseBtn_GO.transform.localScale = Vector3.zero;
			this.topBack_GO.SetActive(false);

			resume_countdown.text = String.Empty + resumecount;
			hideScoreBoard();
		}
	}


	/// <summary>
	/// Only Rain, Night, Snow and Desert change anything, so the default "Day" leaves the scene
	/// lighting as authored. Night and Snow share the same grey ambient and differ in the first
	/// light's intensity (0.1 versus 0).
	/// </summary>
	public virtual void  setAtmosphere()
	{
		Color ambientColor = new Color();

		if (PlayerPrefs.GetString("Atmosphere", "Day") == "Rain")
		{
			ambientColor.r = 0.7921569f;
			ambientColor.g = 0.7921569f;
			ambientColor.b = 0.7921569f;
			ambientColor.a = 1f;

			directionallight1.GetComponent <Light>().intensity = 0.4f;
			RenderSettings.ambientLight = ambientColor;
		}else if (PlayerPrefs.GetString("Atmosphere", "Day") == "Night"){
			ambientColor.r = 0.47843137f;
			ambientColor.g = 0.47843137f;
			ambientColor.b = 0.47843137f;
			ambientColor.a = 1f;

			directionallight1.GetComponent <Light>().intensity = 0.1f;
			directionallight1.GetComponent <Light>().color = directionallight2.GetComponent <Light>().color = directionallight3.GetComponent <Light>().color = directionallight4.GetComponent <Light>().color = Color.white;

			RenderSettings.ambientLight = ambientColor;
		}else if (PlayerPrefs.GetString("Atmosphere", "Day") == "Snow"){
			ambientColor.r = 0.47843137f;
			ambientColor.g = 0.47843137f;
			ambientColor.b = 0.47843137f;
			ambientColor.a = 1f;

			directionallight1.GetComponent <Light>().intensity = 0;
			directionallight1.GetComponent <Light>().color = directionallight2.GetComponent <Light>().color = directionallight3.GetComponent <Light>().color = directionallight4.GetComponent <Light>().color = Color.white;

			RenderSettings.ambientLight = ambientColor;
		}else if (PlayerPrefs.GetString("Atmosphere", "Day") == "Desert"){
			ambientColor.r = 0.68235296f;
			ambientColor.g = 0.67058825f;
			ambientColor.b = 0.64705884f;
			ambientColor.a = 1f;

			directionallight1.GetComponent <Light>().intensity = 0.23f;
			// Desert tints all four lights with its sand colour and sets a white ambient, the
			// reverse of the other branches.
			directionallight1.GetComponent <Light>().color = directionallight2.GetComponent <Light>().color = directionallight3.GetComponent <Light>().color = directionallight4.GetComponent <Light>().color = ambientColor;

			RenderSettings.ambientLight = Color.white;
		}
	}


	public virtual void  Update()
	{
		if (!gameStarted)
			showCountAndGoText();

		updateSpeedAndDistanceText();
	}


	/// <summary>
	/// The body is skipped only when the player is dead, the game is paused and the game has not
	/// started, all at once.
	/// </summary>
	public virtual void  updateSpeedAndDistanceText()
	{
		if (!playerdeath || !gamePaused || gameStarted)
		{
			// Within 3 km/h of top speed the top speed is shown instead. With a top speed of 200,
			// a speed of 197 shows 197 but 198 shows 200.
			if (CarControl_MyScript.carControl_Instance.currentSpeed <= CarControl_MyScript.carControl_Instance.topSpeed - 3)
				speedText.text = String.Empty + CarControl_MyScript.carControl_Instance.currentSpeed + " Km/h";
			else
				speedText.text = String.Empty + CarControl_MyScript.carControl_Instance.topSpeed + " Km/h";

			// These modes had their distance panel destroyed in Start, so only the speed is
			// updated.
			if (gameMode == "PoliceChase" || gameMode == "OneOnOne")
				return;

			if (gameMode == "Challenge")
				setDistanceLeftText();
			else
				distanceText.text = String.Empty + CarControl_MyScript.carControl_Instance.distance.ToString("F1") + " Km";
		}
	}


	/// <summary>
	/// Spawns the car at a fixed world position with no rotation; car_index must already be set by
	/// setCarIndex.
	/// </summary>
	public virtual void  setSelectedCarPrefab()
	{
		car = Instantiate(carslist_prefabs[car_index], new Vector3(52.6204f, 2.0283933f, -4.793884f), Quaternion.Euler(0, 0, 0));
	}


	public virtual void  setCarIndex()
	{
		for (int i = 0; i < carslist.Length; i++)
		{
			if (selectedCar == carslist[i])
			{
				car_index = i;
				break;
			}
		}
	}


	/// <summary>
	/// distance_GO is null in modes that destroyed it, and in PoliceChase the kill counter takes
	/// its place, refreshed from the car control's police kill count.
	/// </summary>
	public virtual void  showScoreBoard()
	{
		speed_GO.SetActive(true);

		if (distance_GO != null)
			distance_GO.SetActive(true);
		else if (gameMode == "PoliceChase"){
			killed_GO.SetActive(true);
			killed_text.text = String.Empty + CarControl_MyScript.carControl_Instance.policeCar_Killed;
		}

		// The input controller is hidden and shown by scale here, whereas pause and result screens
		// deactivate it with SetActive.
		inputController_GO.transform.localScale = Vector3.one;
		carControlScript.showScoreText();

		showTimeTrailText();

		carControlScript.showOppositeTimeText();
		carControlScript.showBonusText();

		carControlScript.showOpponentCarDistanceText();
	}


	/// <summary>
	/// Example: a 5 km challenge with 3.25 km driven shows "1.75 Km"; once the remaining distance
	/// reaches 0 or less, the car control is flagged as both time-ended and challenge-completed.
	/// </summary>
	public virtual void  setDistanceLeftText()
	{
		distleft = challenge_distance - CarControl_MyScript.carControl_Instance.distance;
		if (distleft > 0)
			distanceText.text = String.Empty + distleft.ToString("F2") + " Km";
		else{
			carControlScript.timeTrailEnded = true;
			carControlScript.challengeCompleted = true;
		}
	}


	/// <summary>
	/// Each captured thief adds 10 seconds to the timer, queues a new thief car through the traffic
	/// flag and shows the capture banner at a fixed position.
	/// </summary>
	public virtual void  updatePoliceKilledCount(int killed)
	{
		killed_text.text = String.Empty + killed;

		timeTrail_script.increseTimeCount(10);

		createTheifCar();

		theifCaptured_GO.transform.position = new Vector3(0, 0.75f, 0);
		theifCaptured_GO.SetActive(true);
	}


	/// <summary>
	/// Pushes every traffic object 100 units further along z, skipping objects named "Collider".
	/// </summary>
	public virtual void  moveAllTrafficCars()
	{
		GameObject[] trafficCars = GameObject.FindGameObjectsWithTag("Traffic");
		for (int i = 0; i < trafficCars.Length; i++)
		{
			if (trafficCars[i].name != "Collider")
			{
				Vector3 vehiclePosition = trafficCars[i].transform.position;
				vehiclePosition.z = vehiclePosition.z + 100;
				trafficCars[i].transform.position = vehiclePosition;
			}
		}
	}


	/// <summary>
	/// Takes 5 seconds off the mode timer; timeTrail_script is only assigned in the timed modes.
	/// </summary>
	public virtual void  decreaseTimeCount()
	{
		timeTrail_script.decreaseTimeCount(5);
	}


	/// <summary>
	/// When distance_GO is null the kill counter is hidden instead, in any mode.
	/// </summary>
	public virtual void  hideScoreBoard()
	{
		speed_GO.SetActive(false);
		if (distance_GO != null)
			distance_GO.SetActive(false);
		else
			killed_GO.SetActive(false);

		inputController_GO.transform.localScale = Vector3.zero;
		carControlScript.hideScoreText();

		hideTimeTrailText();
		carControlScript.hideOppositeTimeText();
		carControlScript.hideBonusText();
		carControlScript.hideOpponentCarDistanceText();
	}


	/// <summary>
	/// Showing one power-up clears the other flag, so the icon always reflects the latest power-up.
	/// </summary>
	public virtual void  showBombImage()
	{
		//***show Bomb Image
		sheildActivated = false;
		bombActivated = true;
		powerUp_img = bombActivatedTexture;
	}


	public virtual void  hideBombImage()
	{
		//***hide Bomb Image
		bombActivated = false;
		if (!sheildActivated)
			powerUp_img = powerUpEmptyTexture;
	}


	public virtual void  showSheildImage()
	{
		//***show Sheild Image
		bombActivated = false;
		sheildActivated = true;
		powerUp_img = sheildActivatedTexture;
	}


	/// <summary>
	/// Spawns the shield effect as a child of the player car at its local origin before clearing
	/// the flag; the icon is emptied only if no bomb is active.
	/// </summary>
	public virtual void  hideSheildImage()
	{
		GameObject go_sheild = Instantiate(sheildEffect, Vector3.zero, Quaternion.identity);
		go_sheild.transform.SetParent(CarControl_MyScript.carControl_Instance.playerCar_Transform);
		go_sheild.transform.localPosition = Vector3.zero;

		sheildActivated = false;
		if (!bombActivated)
			powerUp_img = powerUpEmptyTexture;
	}


	/// <summary>
	/// Every non-"Collider" traffic object gets an explosion and a blast score, even when it has no
	/// TrafficScript to blow it up.
	/// </summary>
	public virtual void  blastAllTrafficCars()
	{
		GameObject[] trafficCars = GameObject.FindGameObjectsWithTag("Traffic");
		for (int i = 0; i < trafficCars.Length; i++)
		{
			if (trafficCars[i].name != "Collider")
			{
				Instantiate(bombExplosionEffect, trafficCars[i].transform.position, Quaternion.identity);

				TrafficScript tCar_script = trafficCars[i].GetComponent <TrafficScript>();
				if (tCar_script != null)
					tCar_script.blastTrafficCar();

				carControlScript.addPowerUpBlastScore();
			}
		}
	}


	public virtual void  showMultiplierImage()
	{
		scoreMultiplierImage_GO.SetActive(true);
	}


	public virtual void  hideMultiplierImage()
	{
		scoreMultiplierImage_GO.SetActive(false);
	}


	/// <summary>
	/// Acts only after player death. Challenge and OneOnOne results create no share or leaderboard
	/// objects. On Android the flag is set even when Amazon mode creates nothing.
	/// </summary>
	public virtual void  createCameraAndShareGameObject()
	{
		if (playerdeath)
		{
			if (Application.platform == RuntimePlatform.Android)
			{
				if (gameMode != "Challenge" && gameMode != "OneOnOne")
				{
					createAndroidLeaderboardAndOther();

					leaderboardCreated = true;
				}
			}else if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				if (playerdeath && gameMode != "Challenge" && gameMode != "OneOnOne")
				{
					Instantiate(this.leaderboard_acheivements_ios, new Vector3(0, 0, 0), Quaternion.identity);
					Instantiate(this.iosSaveImage_obj, Vector3.zero, Quaternion.identity);

					leaderboardCreated = true;
				}
			}
		}
	}


	/// <summary>
	/// Google mode creates the camera, share, dialog, screenshot and leaderboard objects at the
	/// origin.
	/// </summary>
	public virtual void  createAndroidLeaderboardAndOther()
	{
		if (androidMode == "Amazon")
		{
			return;
		}else if (androidMode == "Google")
		{
			Instantiate(this.androidCameraAndGallery_obj, Vector3.zero, Quaternion.identity);
			Instantiate(this.androidShareImageAndText_obj, Vector3.zero, Quaternion.identity);
			Instantiate(this.androidDialogAndPopup_obj, Vector3.zero, Quaternion.identity);
			Instantiate(this.screenshot_obj, Vector3.zero, Quaternion.identity);
			Instantiate(this.leaderboard_acheivements_android, new Vector3(0, 0, 0), Quaternion.identity);
		}

	}


	public virtual void  hideTimeTrailText()
	{
		if (timeLeft_GO != null)
			timeLeft_GO.SetActive(false);
	}


	public virtual void  showTimeTrailText()
	{
		if (timeLeft_GO != null)
			timeLeft_GO.SetActive(true);
	}


	/// <summary>
	/// Stops music and car sound, puts the overlay at z -20, shows the pause menu and freezes game
	/// time; Update and OnGUI keep running, which lets the real-time resume countdown work.
	/// </summary>
	public virtual void  pauseButtonClicked()
	{
		inputController_GO.SetActive(false);
		hideMultiplierImage();
		hideCarControlScriptText();
		destroyGameMusic();
		carControlScript.destroyGameSound();

		transparent_back_obj = Instantiate(transparent_back, new Vector3(0, 0, -20), Quaternion.identity);

		gamePaused = true;

		pauseBtn_GO.SetActive(false);
		topBack_GO.SetActive(false);
		showPauseMenu = true;

		pauseMenu_Obj.SetActive(true);

		hideScoreBoard();

		Time.timeScale = 0;
	}


	/// <summary>
	/// Performs the same freeze as pauseButtonClicked but without the overlay or the pause menu.
	/// </summary>
	public virtual void  hideControls()
	{
		inputController_GO.SetActive(false);
		destroyGameMusic();
		hideCarControlScriptText();
		carControlScript.destroyGameSound();

		gamePaused = true;
		pauseBtn_GO.SetActive(false);
		topBack_GO.SetActive(false);

		hideScoreBoard();

		Time.timeScale = 0;
	}


	public virtual void  hideCarControlScriptText()
	{
		carControlScript.hideBonusText();
		carControlScript.hideOppositeTimeText();
	}


	public virtual void  showCarControlScriptText()
	{
		carControlScript.showBonusText();
		carControlScript.showOppositeTimeText();
	}


	/// <summary>
	/// Closes the menus and starts the OnGUI countdown by giving RESUME_BASETIME a non-zero real
	/// time; the game itself stays frozen until startGameFromResume.
	/// </summary>
	public virtual void  resumeButtonClicked()
	{
		resumecount = 3;

		Destroy(transparent_back_obj);
		transparent_back_obj.GetComponent <GUITexture>().enabled = false;

		showPauseMenu = false;

		pauseMenu_Obj.SetActive(false);
		showOptionsMenu = false;
		optionsMenu_Obj.SetActive(false);

		RESUME_BASETIME = Time.realtimeSinceStartup;
	}


	/// <summary>
	/// Called by OnGUI when the resume count passes below 0. Clearing RESUME_BASETIME stops that
	/// countdown, and the game restarts with time scale 1, music, controls and HUD.
	/// </summary>
	public virtual void  startGameFromResume()
	{
		RESUME_BASETIME = 0;
		resumecount = 3;
		checkAndCreateGameMusic();
		carControlScript.checkAndCreateGameSound();

		inputController_GO.SetActive(true);

		pauseBtn_GO.SetActive(true);
		topBack_GO.SetActive(true);

		showScoreBoard();

		showOptionsMenu = false;
		optionsMenu_Obj.SetActive(false);

		gamePaused = false;

		showCarControlScriptText();
	
		Time.timeScale = 1;
	}


	/// <summary>
	/// The loading scene reads LoadLevel to know which scene to open next; the time scale is reset
	/// because it is global and would otherwise stay at 0 after a pause.
	/// </summary>
	public virtual void  restartButtonClicked()
	{
		PlayerPrefs.SetString("LoadLevel", "PlayGame");
		Application.LoadLevel("Loading");

		Time.timeScale = 1;

		fadeOutScreen();
	}


	/// <summary>
	/// Restores menu music before removing game music, then loads the upgrade scene through the
	/// loading scene.
	/// </summary>
	public virtual void  menuButtonClicked()
	{
		Time.timeScale = 1;
		checkAndCreateMenuMusic();
		destroyGameMusic();
		carControlScript.destroyGameSound();

		PlayerPrefs.SetString("LoadLevel", "CarUpgrade");
		Application.LoadLevel("Loading");

		fadeOutScreen();
	}


	/// <summary>
	/// Swaps the pause menu for the options menu without unpausing.
	/// </summary>
	public virtual void  optionsButtonClicked()
	{
		showPauseMenu = false;
		pauseMenu_Obj.SetActive(false);
		showOptionsMenu = true;
		optionsMenu_Obj.SetActive(true);
	}


	/// <summary>
	/// All three music helpers do nothing when the stored GameMusic value is not 1.
	/// </summary>
	public virtual void  destroyMenuMusic()
	{
		if (PlayerPrefs.GetInt("GameMusic", 1) == 1)
		{
			GameObject[] menuMusic_Obj = GameObject.FindGameObjectsWithTag("MenuMusic");
			for (int i = 0; i < menuMusic_Obj.Length; i++)
				Destroy(menuMusic_Obj[i]);
		}
	}


	/// <summary>
	/// Removes both the main game track and the rain storm layer.
	/// </summary>
	public virtual void  destroyGameMusic()
	{
		if (PlayerPrefs.GetInt("GameMusic", 1) == 1)
		{
			GameObject[] gameMusic_Obj = GameObject.FindGameObjectsWithTag("GameMusic");
			for (int i = 0; i < gameMusic_Obj.Length; i++)
				Destroy(gameMusic_Obj[i]);

			GameObject[] gameMusicStrom_Obj = GameObject.FindGameObjectsWithTag("RainStrom");
			for (int i = 0; i < gameMusicStrom_Obj.Length; i++)
				Destroy(gameMusicStrom_Obj[i]);
		}
	}


	/// <summary>
	/// Creates music only when no GameMusic-tagged object exists, which prevents duplicates on
	/// resume. Each track is parented to the main camera at local zero; rain adds a storm layer and
	/// PoliceChase adds a siren.
	/// </summary>
	public virtual void  checkAndCreateGameMusic()
	{
		if (PlayerPrefs.GetInt("GameMusic", 1) == 1)
		{
			GameObject[] gameMusic_Obj = GameObject.FindGameObjectsWithTag("GameMusic");
			if (gameMusic_Obj.Length < 1)
			{
				Transform mainCamTransform = GameObject.FindGameObjectWithTag("MainCamera").transform;

				GameObject goMusic = null;
				if (PlayerPrefs.GetString("Atmosphere", "Day") == "Rain")
				{
					goMusic = Instantiate(game_music_rain, new Vector3(0, 0, 0), Quaternion.identity);

					GameObject goMusicStrom = Instantiate(game_music_rain_strom, new Vector3(0, 0, 0), Quaternion.identity);
					goMusicStrom.transform.parent = mainCamTransform;
					goMusicStrom.transform.localPosition = Vector3.zero;
				}else
					goMusic = Instantiate(game_music, new Vector3(0, 0, 0), Quaternion.identity);

				goMusic.transform.parent = mainCamTransform;
				goMusic.transform.localPosition = Vector3.zero;

				if (PlayerPrefs.GetString("GameMode", "Endless") == "PoliceChase")
				{
					GameObject goMusicSiren = Instantiate(siren_music, new Vector3(0, 0, 0), Quaternion.identity);
					goMusicSiren.transform.parent = mainCamTransform;
					goMusicSiren.transform.localPosition = Vector3.zero;
				}
			}
		}
	}


	/// <summary>
	/// OneOnOne results stop music and hide the HUD, but do not call
	/// createCameraAndShareGameObject.
	/// </summary>
	public virtual void  showOneOnOne_GO(bool leading, int carnum)
	{
		hideScoreBoard();
		pauseBtn_GO.SetActive(false);
		topBack_GO.SetActive(false);
		inputController_GO.SetActive(false);
		destroyGameMusic();

		oneOnOne_GO.SetActive(true);

		OneOnOne_Script oneOnOne_Script = oneOnOne_GO.GetComponent <OneOnOne_Script>();

		oneOnOne_Script.GetAndShowResult(leading, carnum);
	}


	/// <summary>
	/// Creates the share objects before showing the result panel; that call does nothing unless
	/// playerdeath is set.
	/// </summary>
	public virtual void  showPoliceChase_GO(int theifCaptured)
	{
		pauseBtn_GO.SetActive(false);
		topBack_GO.SetActive(false);
		inputController_GO.SetActive(false);

		createCameraAndShareGameObject();

		policeChaseScreen_GO.SetActive(true);

		PoliceChase_Screen policeChase_Script = policeChaseScreen_GO.GetComponent <PoliceChase_Screen>();

		policeChase_Script.GetAndShowResult(theifCaptured);
	}


	public virtual void  showChallenge_GO(bool challengeStatus)
	{
		pauseBtn_GO.SetActive(false);
		topBack_GO.SetActive(false);
		inputController_GO.SetActive(false);

		challengeScreen_GO.SetActive(true);

		Challenge_ScoreBoard challenge_Script = challengeScreen_GO.GetComponent <Challenge_ScoreBoard>();

		challenge_Script.GetAndShowResult(challengeStatus);

		createCameraAndShareGameObject();
	}


	public virtual void  showGameOver_GO(String gameHighscoreName)
	{
		pauseBtn_GO.SetActive(false);
		topBack_GO.SetActive(false);
		inputController_GO.SetActive(false);

		gameOverScreen_GO.SetActive(true);

		GameOver_ScoreBoard gameOver_Script = gameOverScreen_GO.GetComponent <GameOver_ScoreBoard>();

		gameOver_Script.GetAndShowResult(gameHighscoreName);

		createCameraAndShareGameObject();
	}


	public virtual void  checkAndCreateMenuMusic()
	{
		if (PlayerPrefs.GetInt("GameMusic", 1) == 1)
		{
			GameObject[] menuMusic_Obj = GameObject.FindGameObjectsWithTag("MenuMusic");
			if (menuMusic_Obj.Length < 1)
				Instantiate(menu_music, new Vector3(0, 0, 0), Quaternion.identity);
		}
	}


	/// <summary>
	/// Flips the stored value so that 1 becomes 0 and any other value becomes 1, then mirrors it
	/// into this script and the car control before refreshing the checkbox.
	/// </summary>
	public virtual void  SoundButtonClicked()
	{
		int gameSound = PlayerPrefs.GetInt("GameSound", 1);
		if (gameSound == 1)
			gameSound = 0;
		else
			gameSound = 1;

		PlayerPrefs.SetInt("GameSound", gameSound);
		CarControl_MyScript.carControl_Instance.gameSound = sound = gameSound;

		updateGameSoundImage();
	}


	/// <summary>
	/// The checkbox is drawn from the stored preference, not from the sound field.
	/// </summary>
	private void  updateGameSoundImage()
	{
		int gameSound = PlayerPrefs.GetInt("GameSound", 1);
		if (gameSound == 0)
			gameSoundCheckbox.sprite = disabled_Checkbox;
		else
			gameSoundCheckbox.sprite = enabled_Checkbox;
	}


	/// <summary>
	/// Flips the stored music value and refreshes the checkbox sprite from it.
	/// </summary>
	public virtual void  MusicButtonClicked()
	{
		int gameMusic = PlayerPrefs.GetInt("GameMusic", 1);
		if (gameMusic == 1)
		{
			gameMusic = 0;
			// destroyGameMusic only acts when the stored value is 1, so it must run before the new
			// value 0 is saved.
			destroyGameMusic();
		}else
		{
			gameMusic = 1;
			checkAndCreateGameMusic();
		}


		PlayerPrefs.SetInt("GameMusic", gameMusic);

		updateGameMusicImage();
	}


	private void  updateGameMusicImage()
	{
		int gameMusic = PlayerPrefs.GetInt("GameMusic", 1);
		if (gameMusic == 0)
			gameMusicCheckbox.sprite = disabled_Checkbox;
		else
			gameMusicCheckbox.sprite = enabled_Checkbox;
	}


	/// <summary>
	/// Plays this object's AudioSource only while sound is 1.
	/// </summary>
	public virtual void  playClickSound()
	{
		if (sound == 1)
		{
			AudioSource at_Source = GetComponent <AudioSource>();
			at_Source.Play();
		}
	}


	/// <summary>
	/// Can run several times per frame, but each tick is keyed to real time, so the count drops
	/// once per second. Example: a resume at 100 s shows 3, then 2 after 101 s, 1 after 102 s, GO
	/// after 103 s, and startGameFromResume after 104 s.
	/// </summary>
	public virtual void  OnGUI()
	{
		GUI.backgroundColor = Color.clear;
		if (RESUME_BASETIME > 0)
		{
			if ((RESUME_BASETIME + 1) < Time.realtimeSinceStartup)
			{
				RESUME_BASETIME = Time.realtimeSinceStartup;
				resumecount--;
			}

			if (resumecount == 0)
			{
			}
			else
			{
				resume_countdown.enabled = true;
				resume_countdown.text = String.Empty + resumecount;
			}

			if (resumecount < 0)
			{
				resume_countdown.enabled = false;
				startGameFromResume();
			}else if (resumecount == 0)
			{
				resume_countdown.enabled = true;
				resume_countdown.text = Language.Get("GO") + " !!";
			}else
			{
				resume_countdown.enabled = true;
				resume_countdown.text = String.Empty + resumecount;
			}
		}
	}


	/// <summary>
	/// Destroying this controller also removes any object tagged MultiPlayer_GO.
	/// </summary>
	public virtual void  OnDestroy()
	{
		GameObject multiPlayer_GO = GameObject.FindGameObjectWithTag("MultiPlayer_GO");
		if (multiPlayer_GO != null)
			Destroy(multiPlayer_GO);
	}


	/// <summary>
	/// fadeObject_script is only assigned in Start, so this relies on Start having run.
	/// </summary>
	public virtual void  fadeOutScreen()
	{
		fadeObject_script.fadeOutCanvas();
	}

	
}
