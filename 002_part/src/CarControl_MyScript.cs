using System;
using UnityEngine;

/// <summary>
/// The player's car. CarControl_OppoScript was cloned from it and keeps its driving core (car
/// properties, gears, speed from the wheel rpm, lane limits, brake, crash respawn, stopCar,
/// wheels, number plate); this class adds what only the player's car has: the player's steering
/// and accelerator, the run's distance, times and score, the HUD texts it owns, the engine sound,
/// the in-car objects of the camera angles and the end of the run.
/// </summary>
[Serializable]
[AddComponentMenu("Assests/Scripts/CarControl_MyScript")]
public class CarControl_MyScript : CarControl_OppoScript
{
	public static CarControl_MyScript carControl_Instance;
	public Transform playerCar_Transform;
	public float highSpeedTime;
	public int policeCar_Killed;
	public AudioClip engineSound_Clip;
	public GameObject playerLeftHand_GO;
	public GameObject playerRightHand_GO;
	public GameObject playerBody_GO;
	public GameObject steeringWheel_GO;
	public GameObject interir_GO;
	public GameObject extraLife_GO;
	public GameObject opponentCar_GO;
	public int opponentDistance;
	public bool leading;
	private AudioSource engineSound;
	private bool runEnded;
	private bool extraLifeOffered;
	private Transform opponentCar_Transform;

	public override void Awake()
	{
		// Set in Awake: the pedals, the arrows, the traffic and PlayerCar_MyScript use the car, its
		// mode, its scoreboard and its HUD texts in their own Start, which runs before this car's.
		carControl_Instance = this;
		playerCar_Transform = transform;
		turnDirection = "Straight";
		base.Awake();
		gameMode = PlayerPrefs.GetString("GameMode", "Endless");
		playercar_Script = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerCar_MyScript>();
		mainScoreBoard_Script = GameObject.FindGameObjectWithTag("ScoreBoard").GetComponent<MainScoreBoard_MyScript>();
	}

	public override void Start()
	{
		base.Start();
		OppoTraffic = PlayerPrefs.GetString("OppositeTraffic", "LeftSide");
		bonusMode = PlayerPrefs.GetInt("DailyBonus", 0) == 1;
		// The one-on-one opponent starts in the right lane beside the car.
		if (gameMode == "OneOnOne") opponentCar_Transform = Instantiate(opponentCar_GO, new Vector3(55.55f, -1.45f, transform.position.z), Quaternion.identity).transform;
	}

	public override void Update()
	{
		// Nothing is driven until PlayerCar_MyScript's 3-2-1 countdown has shown GO.
		if (playercar_Script.gameStarted) base.Update();
	}

	public override void carControls()
	{
		// The arrow buttons win; otherwise the tilt on a phone and the keyboard axis elsewhere. The
		// handling of VehicleController_OnlineScript is a tenth of this one's (x1.4 against x14),
		// so the input is scaled to a tenth to steer as fast. The touch accelerator pushes the car
		// itself.
		float input = 0;
		if (turnDirection == "Left") input = -1;
		else if (turnDirection == "Right") input = 1;
		else if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) input = Mathf.Clamp(inputAcceleration_X + Input.acceleration.x, -1, 1);
		else input = Input.GetAxis("Horizontal");
		InputAxis = 0.1f * input;
		turnLeft = InputAxis < 0;
		turnRight = InputAxis > 0;
		accelerationPressed = Input.GetKey("up");
		testingControls();
	}

	public override void checkDirectionsToTurn()
	{
		// The opponent weaves while braking; the player steers.
	}

	public override void FixedUpdate()
	{
		base.FixedUpdate();
		if (death)
		{
			if (!runEnded) endRun();
		}
		else if (playercar_Script.gameStarted && !gamePaused) updateRunValues();
	}

	public virtual void updateRunValues()
	{
		// Distance in km from the speed in km/h. Within 3 of top speed counts as high speed, as in
		// VehicleController_OnlineScript. Two-way runs count the time in the oncoming lanes, x
		// below 53 with the traffic on the left side, above it on the right, and score it double.
		distance += currentSpeed * Time.deltaTime / 3600;
		bool highspeedReached = currentSpeed >= topSpeed - 3;
		if (highspeedReached) highSpeedTime += Time.deltaTime;
		mainScoreBoard_Script.AddNormalScore(currentSpeed, highspeedReached, 1);
		mainScoreBoard_Script.resetOvertakeCombo((int) currentSpeed);
		if (driveDirection == 2 && (OppoTraffic == "LeftSide" ? transform.position.x < OPPOSITEDIRECTION_MAX : transform.position.x > OPPOSITEDIRECTION_MAX))
		{
			oppositeDistanceTime += Time.deltaTime;
			mainScoreBoard_Script.AddDoubleScore();
			playercar_Script.oppositeTime_GO.GetComponent<GUIText>().text = Language.Get("OPPOSITE_TIME") + "\n" + oppositeDistanceTime.ToString("F1");
		}
		if (bonusMode)
		{
			// Speed cash pays the board's distance rate, 100 per km, on what the speed covers.
			bonusCash += currentSpeed * Time.deltaTime / 36;
			playercar_Script.speedCash_GO.GetComponent<GUIText>().text = Language.Get("SPEED_CASH") + "\n" + Mathf.RoundToInt(bonusCash);
		}
		if (gameMode == "OneOnOne") updateOpponentDistance();
	}

	public virtual void updateOpponentDistance()
	{
		// As in VehicleController_OnlineScript: the gap is the distance doubled and rounded,
		// leading is being further down +Z, and a gap over 500 ends the race; the HUD shows it,
		// minus when behind.
		opponentDistance = Mathf.RoundToInt(Vector3.Distance(transform.position, opponentCar_Transform.position) * 2);
		leading = transform.position.z > opponentCar_Transform.position.z;
		playercar_Script.opponentDist_GO.GetComponent<GUIText>().text = Language.Get("OPPONENT") + "\n" + (leading ? "+" : "-") + opponentDistance;
		if (opponentDistance > 500) timeTrailEnded = true;
	}

	public override void OnCollisionEnter(Collision theCollision)
	{
		// Catching the thief counts and sends a new one. The modes that end only when time is up
		// (their boards say TIME UP) respawn the car as the opponent's does. In Endless and
		// OneOnOne hitting traffic ends the run, and loses the one-on-one whoever leads.
		if (death) return;
		if (theCollision.gameObject.tag == "TheifCar")
		{
			theCollision.gameObject.SetActive(false);
			policeCar_Killed++;
			playercar_Script.updatePoliceKilledCount(policeCar_Killed);
		}
		else if (gameMode == "TimeTrail" || gameMode == "Challenge" || gameMode == "PoliceChase") base.OnCollisionEnter(theCollision);
		else if (theCollision.gameObject.tag == "Traffic")
		{
			death = true;
			leading = false;
		}
	}

	public virtual void endRun()
	{
		// The car stops, the camera glides on, the engine falls silent and the mode's result board
		// (or the extra-life offer) opens a second later.
		runEnded = true;
		stopCar();
		playercar_Script.playerdeath = true;
		Camera.main.GetComponent<MainCamera_MyScript>().playerDeath = true;
		destroyGameSound();
		Invoke("showResult", 1);
	}

	public virtual void showResult()
	{
		if (gameMode == "Challenge") playercar_Script.showChallenge_GO(challengeCompleted);
		else if (gameMode == "PoliceChase") playercar_Script.showPoliceChase_GO(policeCar_Killed);
		// OneOnOne_Script takes no notice of the car number it is given.
		else if (gameMode == "OneOnOne") playercar_Script.showOneOnOne_GO(leading, playercar_Script.car_index);
		else if (gameMode == "Endless" && !extraLifeOffered) offerExtraLife();
		else showGameOver_GO();
	}

	public virtual void offerExtraLife()
	{
		// Once a run the game waits, frozen, on the extra-life offer: after its ad the car comes
		// back (resetGame), and "no" opens its game-over board for this high score.
		extraLifeOffered = true;
		playercar_Script.hideControls();
		GameObject offer = Instantiate(extraLife_GO, Vector3.zero, Quaternion.identity);
		offer.GetComponent<ExtraLife_Script>().gametype = getHighscoreName();
	}

	public virtual string getHighscoreName()
	{
		// The high score is kept per mode, direction and location, e.g. Endless_2_Day_Highscore.
		return gameMode + "_" + driveDirection + "_" + atmosphereName + "_Highscore";
	}

	public virtual void showGameOver_GO()
	{
		playercar_Script.showGameOver_GO(getHighscoreName());
	}

	public virtual void releaseCar()
	{
		// Undoes stopCar.
		GetComponent<Rigidbody>().isKinematic = false;
		frontLeft_wheel.brakeTorque = 0;
		frontRight_wheel.brakeTorque = 0;
	}

	public virtual void resetGame()
	{
		// The run goes on: the car comes back ahead of the camera, which follows it again, and the
		// controls, HUD, sound and time that hideControls stopped come back as after a pause.
		death = false;
		runEnded = false;
		playercar_Script.playerdeath = false;
		Camera.main.GetComponent<MainCamera_MyScript>().playerDeath = false;
		setNewTimeTrialPosition();
		playercar_Script.startGameFromResume();
	}

	public virtual void addPowerUpBlastScore()
	{
		mainScoreBoard_Script.addPowerUpBlastScore();
	}

	public virtual void checkAndCreateGameSound()
	{
		// One looping engine source on the main camera while sound is on.
		if (PlayerPrefs.GetInt("GameSound", 1) == 0) gameSound = 0;
		else if (engineSound == null)
		{
			gameSound = 1;
			engineSound = Camera.main.gameObject.AddComponent<AudioSource>();
			engineSound.clip = engineSound_Clip;
			engineSound.loop = true;
			engineSound.volume = 0.45f;
			engineSound.Play();
		}
	}

	public virtual void destroyGameSound()
	{
		if (engineSound != null) Destroy(engineSound);
	}

	public virtual void cameraAngleOneSelected()
	{
		setInteriorShown(true, true);
	}

	public virtual void cameraAngleTwoSelected()
	{
		setInteriorShown(true, false);
	}

	public virtual void cameraAngleThreeSelected()
	{
		setInteriorShown(false, false);
	}

	public virtual void setInteriorShown(bool interior, bool body)
	{
		// Angle 1 shows the driver's hands, body, wheel and interior; 2 leaves the body out; 3 none.
		playerLeftHand_GO.SetActive(interior);
		playerRightHand_GO.SetActive(interior);
		playerBody_GO.SetActive(body);
		steeringWheel_GO.SetActive(interior);
		interir_GO.SetActive(interior);
	}

	public virtual void showScoreText()
	{
		mainScoreBoard_Script.scoretext_Text.enabled = true;
	}

	public virtual void hideScoreText()
	{
		mainScoreBoard_Script.scoretext_Text.enabled = false;
	}

	// The texts live on PlayerCar_MyScript's objects, which it switches on per mode; these only
	// show or hide the text while the run is shown or paused.
	public virtual void showOppositeTimeText()
	{
		playercar_Script.oppositeTime_GO.GetComponent<GUIText>().enabled = true;
	}

	public virtual void hideOppositeTimeText()
	{
		playercar_Script.oppositeTime_GO.GetComponent<GUIText>().enabled = false;
	}

	public virtual void showBonusText()
	{
		playercar_Script.speedCash_GO.GetComponent<GUIText>().enabled = true;
	}

	public virtual void hideBonusText()
	{
		playercar_Script.speedCash_GO.GetComponent<GUIText>().enabled = false;
	}

	public virtual void showOpponentCarDistanceText()
	{
		playercar_Script.opponentDist_GO.GetComponent<GUIText>().enabled = true;
	}

	public virtual void hideOpponentCarDistanceText()
	{
		playercar_Script.opponentDist_GO.GetComponent<GUIText>().enabled = false;
	}
}
