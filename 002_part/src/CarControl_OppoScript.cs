/*
 * Sets up a player-selected car from saved preferences and upgrade stats, then drives it every
 * frame. FixedUpdate derives currentSpeed, speed_factor and the gear from the front-left
 * WheelCollider. Update uses those values to push the rigidbody, steer it inside a fixed x range,
 * spin the wheel meshes and tilt the visible body. carXAnimation and carZAnimation are plain
 * strings that the control code writes and rotateCarBody reads. Awake must run before Start,
 * because Start's wheel and number-plate setup rely on selectedCar and on the gear thresholds
 * Awake fills in. Hitting one of the named traffic clones freezes the car for a second and then
 * places it ahead of the main camera.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
[AddComponentMenu("Assests/Scripts/CarControl_MyScript")]
public class CarControl_OppoScript : MonoBehaviour
{
	public MainScoreBoard_MyScript mainScoreBoard_Script;
	public PlayerCar_MyScript playercar_Script;
	public float MAX_TIMESCALE;
	/// <summary>
	/// Speed thresholds for the five gears, filled by setCarPropertiesFromPreference; updateCarGear
	/// picks a gear by comparing currentSpeed against them.
	/// </summary>
	public int[] gearRatio;
	public float enginePitch;
	public bool challengeCompleted;
	public int gameSound;
	public float speed_factor;
	public Vector3 startingPosition;
	public WheelCollider frontLeft_wheel;
	public WheelCollider frontRight_wheel;
	public WheelCollider rearLeft_wheel;
	public WheelCollider rearRight_wheel;
	public Transform frontLeft_Trans;
	public Transform frontRight_Trans;
	public Transform rearLeft_Trans;
	public Transform rearRight_Trans;
	public bool accelerationPressed;
	public bool brakeApplied;
	public float maxTorque;
	public float topSpeed;
	public float brakeFactor;
	public string selectedCar;
	public bool death;
	public bool timeTrailEnded;
	public string gameMode;
	public float distance;
	public float oppositeDistanceTime;
	public float bonusCash;
	public int MAXOVERTAKE_SCORE;
	public float currentSpeed;
	/// <summary>
	/// Set to 1 or 2 from the "DoubleCash" preference.
	/// </summary>
	private int doubleCashMutiplier;
	private float minSteeringAngle;
	private float maxSteeringAngle;
	private float minSteeringAngle_testing;
	private float maxSteeringAngle_testing;
	private float steeringangle;
	/// <summary>
	/// Steering input that scales both the yaw and the sideways step in testingControls;
	/// checkDirectionsToTurn adds to it in 0.001 steps and never resets it.
	/// </summary>
	public float InputAxis;
	public bool turnLeft;
	public bool turnRight;
	public string turnDirection;
	public float ALLCAR_MAXSPEED;
	public float OPPOSITEDIRECTION_MAX;
	public bool gamePaused;
	public int driveDirection;
	public string atmosphereName;
	public GameObject carbody;
	public float bottomSpeed;
	public bool boundaryCollided;
	/// <summary>
	/// The car may travel in x only between this value and rightBoundAxis; testingControls stops
	/// any turn that would take it further out.
	/// </summary>
	private float leftBoundAxis;
	private float rightBoundAxis;
	public bool bonusMode;
	public GameObject headlights;
	public float nitro_time;
	/// <summary>
	/// Starts at -1, so the first gear update always counts as an upshift and fires the nitro
	/// effect once.
	/// </summary>
	public int previousGear;
	public GameObject nitros;
	public string OppoTraffic;
	public float handlingFactor;
	public bool timeTrailDeath;
	/// <summary>
	/// Wheel scale for each car, indexed by getCarIndex; setCarWheels applies it to all four wheel
	/// clones.
	/// </summary>
	private float[] scalefactor_Array;
	public GameObject[] carTiersPrefabs;
	public Text rearNumberPlate;
	public Animator anim;
	public string ACCELERATING_ANIM;
	public string GEARSHIFT_ANIM;
	public string BRAKE_ANIM;
	public string TURNLEFT_ANIM;
	public string TURNRIGHT_ANIM;
	public string STRAIGHT_ANIM;
	public string IDLE_ANIM;
	public string carXAnimation;
	public string carZAnimation;
	public float gearShiftingTime;
	public bool leftTurnSkid;
	public bool rightTurnSkid;
	public float inputAcceleration_X;

	/// <summary>
	/// Field defaults. For public fields, Unity's serialized inspector values replace these once
	/// the component is loaded.
	/// </summary>
	public CarControl_OppoScript()
	{
		gearRatio = new int[5];
		doubleCashMutiplier = 1;
		maxSteeringAngle = 12;
		maxSteeringAngle_testing = 18;
		turnDirection = "Left";
		ALLCAR_MAXSPEED = 250;
		OPPOSITEDIRECTION_MAX = 53;
		bottomSpeed = 20;
		leftBoundAxis = 47.13f;
		rightBoundAxis = 58.8f;
		previousGear = -1;
		scalefactor_Array = new float[]
		{
			50.20673f,
			48.9216f,
			49.5734f,
			69.40075f,
			53.49561f,
			72.75648f,
			50.46816f,
			48.62921f,
			54.16692f,
			54.47668f,
			53.47468f,
			53.31061f,
			52.62442f,
			54.56669f,
			55.89879f
		};
		ACCELERATING_ANIM = "Acceleration_Trigger";
		GEARSHIFT_ANIM = "GrearShift_Trigger";
		BRAKE_ANIM = "Brake_Trigger";
		TURNLEFT_ANIM = "TurnLeft_Trigger";
		TURNRIGHT_ANIM = "TurnRight_Trigger";
		STRAIGHT_ANIM = "Straight_Trigger";
		IDLE_ANIM = "Idle_Trigger";
	}

	public virtual void Awake()
	{
		// Reads the car before setCarPropertiesFromPreference, which looks up its stats by this
		// name.
		selectedCar = PlayerPrefs.GetString("SelectedCar", "Cenzo_CR200");
		setCarPropertiesFromPreference();
	}

	public virtual void Start()
	{
		// Tilt calibration offset that rotateCarBody adds to the device accelerometer x value.
		inputAcceleration_X = PlayerPrefs.GetFloat("InputAcceleration_X", 0);
		anim = gameObject.GetComponent<Animator>();
		carZAnimation = STRAIGHT_ANIM;
		carXAnimation = IDLE_ANIM;
		setDoubleCashMultiplier();
		driveDirection = PlayerPrefs.GetInt("DriveDirections", 2);
		gameMode = PlayerPrefs.GetString("GameMode", "Endless");
		transform.rotation = Quaternion.Euler(0, 0, 0);
		startingPosition = new Vector3(52.98f, -0.366f, -5.357143f);
		transform.position = startingPosition;
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		playercar_Script = player.GetComponent<PlayerCar_MyScript>();
		checkAndAddHeadLights();
		setCarWheels();
		setNumberPlate();
		setInitialSpeed();
		// A centre of mass about 9.8 units below the body makes the rigidbody hard to roll over
		// when lateral forces act on it.
		GetComponent<Rigidbody>().centerOfMass = new Vector3(0, -9.81f, 0);
	}

	public virtual void setDoubleCashMultiplier()
	{
		if (PlayerPrefs.GetString("DoubleCash", "false") == "false") doubleCashMutiplier = 1;
		else doubleCashMutiplier = 2;
	}

	public virtual void setInitialSpeed()
	{
		GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 3);
	}

	public virtual void setNumberPlate()
	{
		string num = PlayerPrefs.GetString(selectedCar + "_number", "AP 29 BB 1144");
		// Only these three cars get the plate split across two lines.
		if (selectedCar == "Buick_GNX" || selectedCar == "Chevrolet_Camaro_ZLR" || selectedCar == "Koenigsegg_Agera") num = getNumberAfterSplit(num);
		rearNumberPlate.text = num;
	}

	/// <summary>
	/// Inserts a line break after the sixth character when the string is longer than six
	/// characters. For example, the default "AP 29 BB 1144" (13 characters) becomes "AP 29 " and
	/// "BB 1144" on separate lines.
	/// </summary>
	public virtual string getNumberAfterSplit(string num)
	{
		if (num.Length > 6)
		{
			int length = num.Length - 6;
			string first = num.Substring(0, 6);
			string second = num.Substring(6, length);
			num = first + "\n" + second;
		}
		return num;
	}

	public virtual void checkAndAddHeadLights()
	{
		atmosphereName = PlayerPrefs.GetString("Atmosphere", "Day");
		if (atmosphereName != "Day")
		{
			// Headlights are added only when the atmosphere is not "Day". The clone is parented to
			// carbody so it follows the body's tilt. Its world y is then set to this object's y
			// scale, and its z is moved back by this object's z scale.
			GameObject headLights = UnityEngine.Object.Instantiate(headlights, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
			headLights.transform.parent = carbody.transform;
			headLights.transform.localScale = Vector3.one;
			float newY = gameObject.transform.localScale.y;
			Vector3 headLightsPos = headLights.transform.position;
			headLightsPos.y = newY;
			headLights.transform.position = headLightsPos;
			float newZ = headLights.transform.position.z - gameObject.transform.localScale.z;
			headLightsPos = headLights.transform.position;
			headLightsPos.z = newZ;
			headLights.transform.position = headLightsPos;
		}
	}

	public virtual void updateCarGear()
	{
		// Picks the first gear whose threshold is above the current speed, or the top gear above
		// them all. Example with topSpeed 200 (thresholds 40, 80, 120, 160, 215): speed 100 gives
		// gear 2.
		int gear = 0;
		for (; gear < gearRatio.Length - 1; gear++)
		{
			if (!(gearRatio[gear] <= currentSpeed))
			{
				break;
			}
		}
		float gearMin = 0;
		if (gear == 0) gearMin = 0;
		else gearMin = gearRatio[gear - 1];
		float gearMax = gearRatio[gear];
		// An upshift opens a 0.5 s window during which moveBodyUp reports a gear shift, and shows
		// the nitros for 0.2 s. A downshift only records the new gear.
		if (previousGear < gear)
		{
			gearShiftingTime = Time.realtimeSinceStartup + 0.5f;
			nitro_time = Time.realtimeSinceStartup + 0.2f;
			nitros.SetActive(true);
		}
		previousGear = gear;
		if (!(nitro_time >= Time.realtimeSinceStartup)) nitros.SetActive(false);
		// Position of the speed within the current gear band. With thresholds 40, 80, 120, 160 and
		// 215 and speed 100, the gear is 2, the band is 80 to 120 and the pitch is 0.5. A speed
		// above the last threshold gives a value above 1.
		enginePitch = (currentSpeed - gearMin) / (gearMax - gearMin);
	}

	public virtual void Update()
	{
		// Everything is frozen while the player's script reports a pause, or after this car has
		// died.
		if (!playercar_Script.gamePaused && !death)
		{
			carControls();
			rotateTiers();
			rotateCarBody();
			checkTurnSkidMarks();
		}
	}

	public virtual void checkTurnSkidMarks()
	{
		// Reads the quaternion's z component, not an Euler angle. For a pure roll, 0.03 is about
		// 3.4 degrees. Skids show only above speed 80; a negative roll marks the left side and a
		// positive roll marks the right.
		if (!(carbody.transform.rotation.z >= -0.03f) && !(currentSpeed <= 80))
		{
			leftTurnSkid = true;
			rightTurnSkid = false;
		}
		else if (!(carbody.transform.rotation.z <= 0.03f) && !(currentSpeed <= 80))
		{
			leftTurnSkid = false;
			rightTurnSkid = true;
		}
		else
		{
			leftTurnSkid = false;
			rightTurnSkid = false;
		}
	}

	public virtual void rotateCarBody()
	{
		float xRotation;
		float zRotation = 0;
		int turnSpeed;
		// carZAnimation only ever holds a turn state, never GEARSHIFT_ANIM, so the body always
		// settles at rate 9.
		if (carZAnimation == GEARSHIFT_ANIM) turnSpeed = 14;
		else turnSpeed = 9;
		float tiltInput = 0;
		// Mobile uses the calibrated accelerometer x at 10 times scale; other platforms use the
		// Horizontal axis at 20 times scale, so full input means a 20-degree lean.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) tiltInput = 10 * (inputAcceleration_X + Input.acceleration.x);
		else tiltInput = 20 * Input.GetAxis("Horizontal");
		if (carZAnimation == TURNLEFT_ANIM)
		{
			// A left turn copies the tilt as roll only while it stays above -6; a stronger tilt
			// leaves the roll at 0. The right turn mirrors this at +6.
			if (!(tiltInput <= -6)) zRotation = tiltInput;
		}
		else if (carZAnimation == TURNRIGHT_ANIM)
		{
			if (!(tiltInput >= 6)) zRotation = tiltInput;
		}
		else zRotation = 0;
		// Pitch (a positive X angle tips the nose down): down under braking (+3), slightly down on
		// a shift (+2), up under acceleration (-3).
		if (carXAnimation == BRAKE_ANIM) xRotation = 3.0f;
		else if (carXAnimation == GEARSHIFT_ANIM) xRotation = 2.0f;
		else if (carXAnimation == ACCELERATING_ANIM) xRotation = -3.0f;
		else xRotation = 0;
		// Eases the body toward the target pitch, the steering yaw and the roll. At 60 fps with
		// rate 9, each frame covers about 15% of the remaining gap.
		carbody.transform.rotation = Quaternion.Lerp(carbody.transform.rotation, Quaternion.Euler(xRotation, steeringangle, zRotation), Time.deltaTime * turnSpeed);
	}

	public virtual void FixedUpdate()
	{
		// Mirrors the player's pause flag for other scripts.
		gamePaused = playercar_Script.gamePaused;
		if (death)
		{
			leftTurnSkid = false;
			rightTurnSkid = false;
		}
		else if (timeTrailEnded)
		{
			death = true;
			stopCar();
		}
		else if (!playercar_Script.gamePaused)
		{
			// The gear is picked from the previous step's speed, because currentSpeed is
			// recomputed only after it.
			updateCarGear();
			// Wheel surface speed scaled by 6 and rounded. For example, radius 0.5 at 1000 rpm
			// gives 6 × 0.5 × 1000 × 60 / 1000 = 180.
			currentSpeed = 6 * frontLeft_wheel.radius * frontLeft_wheel.rpm * 60 / 1000;
			currentSpeed = Mathf.Round(currentSpeed);
			speed_factor = currentSpeed / topSpeed;
		}
	}

	public virtual void rotateTiers()
	{
		// Spins the wheel meshes in proportion to speed; these transforms are the clones made by
		// setCarWheels.
		frontLeft_Trans.Rotate(currentSpeed * 60 * Time.deltaTime, 0, 0);
		frontRight_Trans.Rotate(currentSpeed * 60 * Time.deltaTime, 0, 0);
		rearLeft_Trans.Rotate(currentSpeed * 60 * Time.deltaTime, 0, 0);
		rearRight_Trans.Rotate(currentSpeed * 60 * Time.deltaTime, 0, 0);
	}

	public virtual void setCarPropertiesFromPreference()
	{
		// An object tagged "SetterAndGetter" must exist during Awake, as every stat below comes
		// from its CarUpgradeLevel_SetandGet.
		GameObject setgetobj = GameObject.FindGameObjectWithTag("SetterAndGetter");
		CarUpgradeLevel_SetandGet upgradeLevel_Script = setgetobj.GetComponent<CarUpgradeLevel_SetandGet>();
		maxTorque = upgradeLevel_Script.getAcceleration(selectedCar) * 100;
		topSpeed = upgradeLevel_Script.getSpeed(selectedCar);
		handlingFactor = upgradeLevel_Script.getHandling(selectedCar) * 14;
		minSteeringAngle = maxSteeringAngle * 0.7f;
		minSteeringAngle_testing = maxSteeringAngle_testing * 0.7f;
		brakeFactor = 750 * upgradeLevel_Script.getBrake(selectedCar);
		MAXOVERTAKE_SCORE = upgradeLevel_Script.getMaxOvertakeScore(selectedCar);
		// Thresholds are evenly spaced at a fifth of the top speed, with 15 added to the last one
		// so top speed still falls inside gear 4. topSpeed 200 gives 40, 80, 120, 160 and 215.
		float gearStep = topSpeed / 5;
		for (int i = 0; i < gearRatio.Length; ++i)
		{
			if (i == 4) gearRatio[i] = (int)((i + 1) * gearStep + 15);
			else gearRatio[i] = (int)((i + 1) * gearStep);
		}
	}

	public virtual void carControls()
	{
		testingControls();
	}

	/// <summary>
	/// The first matching branch sets the longitudinal force for this frame. Steering and boundary
	/// handling follow regardless of which branch ran.
	/// </summary>
	public virtual void testingControls()
	{
		if (!(currentSpeed >= bottomSpeed))
		{
			//accelerate from start
			GetComponent<Rigidbody>().AddForce(Vector3.forward * maxTorque * 10);
			frontLeft_wheel.brakeTorque = 0;
			frontRight_wheel.brakeTorque = 0;
			// Clearing this means the car must reach top speed with the up key held again before
			// the acceleration branch applies.
			accelerationPressed = false;
		}
		else if (!(currentSpeed < topSpeed) && Input.GetKey("up"))
		{
			//max speed
			currentSpeed = topSpeed;
			rearLeft_wheel.motorTorque = 0;
			rearRight_wheel.motorTorque = 0;
			frontLeft_wheel.brakeTorque = 0;
			frontRight_wheel.brakeTorque = 0;
			accelerationPressed = true;
		}
		else if (accelerationPressed && !(currentSpeed >= topSpeed))
		{
			//increase speed
			float accelerationForce = Mathf.Lerp(maxTorque * 5, maxTorque, speed_factor);
			GetComponent<Rigidbody>().AddForce(Vector3.forward * accelerationForce);
			frontLeft_wheel.brakeTorque = 0;
			frontRight_wheel.brakeTorque = 0;
			moveBodyUp();
		}
		else if (brakeApplied && !(currentSpeed <= 25))
		{
			rearLeft_wheel.motorTorque = 0;
			rearRight_wheel.motorTorque = 0;
			moveBodyDown();
			// While braking, the steering input drifts toward a side boundary and reverses at it,
			// so the car weaves.
			checkDirectionsToTurn();
			// Brake force rises with speed, from a tenth to a fifth of brakeFactor. With
			// brakeFactor 1500 at half of top speed, the force is 225.
			float brakeForce = Mathf.Lerp(brakeFactor / 10, brakeFactor / 5, speed_factor);
			GetComponent<Rigidbody>().AddForce(Vector3.back * brakeForce);
		}
		else
		{
			resetBodyRotation();
			rearLeft_wheel.motorTorque = 0;
			rearRight_wheel.motorTorque = 0;
			// Coasting drag is applied only above bottomSpeed + 2, so the car settles just above
			// the speed where the first branch pushes it again.
			if (!(currentSpeed <= bottomSpeed + 2)) GetComponent<Rigidbody>().AddForce(Vector3.back * maxTorque / 5);
		}
		// With InputAxis 0.1 and a frame time of 0.02, this gives 18 × 0.1 × 2 = 3.6, and the yaw
		// is a fifth of that, 0.72 degrees.
		float new_Y = maxSteeringAngle_testing * InputAxis * Time.deltaTime * 100;
		steeringangle = new_Y * 0.2f;
		float lateralStep = InputAxis * handlingFactor * 2 * Time.deltaTime;
		// Forward motion from steering uses the absolute sideways step, scaled by speed_factor, so
		// turning either way moves the car forward.
		float zValue = lateralStep >= 0 ? lateralStep : lateralStep * -1;
		// Past a bound, with input not steering back inward, all rotation is zeroed and no
		// sideways step is applied. Input pointing back into the range falls through to the
		// turning branches.
		if (!(transform.position.x >= leftBoundAxis) && !(InputAxis > 0))
		{
			GetComponent<Rigidbody>().transform.eulerAngles = Vector3.zero;
			carbody.transform.eulerAngles = Vector3.zero;
			boundaryCollided = true;
			carZAnimation = IDLE_ANIM;
		}
		else if (!(transform.position.x <= rightBoundAxis) && !(InputAxis < 0))
		{
			GetComponent<Rigidbody>().transform.eulerAngles = Vector3.zero;
			carbody.transform.eulerAngles = Vector3.zero;
			boundaryCollided = true;
			carZAnimation = IDLE_ANIM;
		}
		else if (turnLeft)
		{
			transform.Translate(new Vector3(lateralStep, 0, zValue * speed_factor));
			Vector3 leftEuler = new Vector3(0, steeringangle, 0);
			Quaternion leftRotation = GetComponent<Rigidbody>().transform.rotation;
			leftRotation.eulerAngles = leftEuler;
			GetComponent<Rigidbody>().transform.rotation = leftRotation;
			carZAnimation = TURNLEFT_ANIM;
			boundaryCollided = false;
		}
		else if (turnRight)
		{
			carZAnimation = TURNRIGHT_ANIM;
			transform.Translate(new Vector3(lateralStep, 0, zValue * speed_factor));
			Vector3 rightEuler = new Vector3(0, steeringangle, 0);
			Quaternion rightRotation = GetComponent<Rigidbody>().transform.rotation;
			rightRotation.eulerAngles = rightEuler;
			GetComponent<Rigidbody>().transform.rotation = rightRotation;
			boundaryCollided = false;
		}
		else
		{
			carZAnimation = STRAIGHT_ANIM;
			transform.Translate(new Vector3(lateralStep, 0, zValue * speed_factor));
			Vector3 straightEuler = new Vector3(0, steeringangle, 0);
			Quaternion straightRotation = GetComponent<Rigidbody>().transform.rotation;
			straightRotation.eulerAngles = straightEuler;
			GetComponent<Rigidbody>().transform.rotation = straightRotation;
			boundaryCollided = false;
		}
	}

	public virtual void checkDirectionsToTurn()
	{
		// In "Left" mode the input shrinks while x is right of the left bound, and the mode flips
		// to "Right" at the bound. "Right" mode mirrors this against the right bound. Each call
		// changes at most one thing.
		if (turnDirection == "Left") if (!(transform.position.x <= leftBoundAxis))
			{
				InputAxis -= 0.001f;
				return;
			}
		if (turnDirection == "Left") if (!(transform.position.x > leftBoundAxis))
			{
				turnDirection = "Right";
				return;
			}
		if (turnDirection == "Right") if (!(transform.position.x >= rightBoundAxis))
			{
				InputAxis += 0.001f;
				return;
			}
		if (turnDirection == "Right") if (!(transform.position.x < rightBoundAxis)) turnDirection = "Left";
	}

	public virtual void moveBodyUp()
	{
		// For 0.5 s after an upshift the body shows the shift pitch instead of the acceleration
		// pitch.
		if (!(gearShiftingTime <= Time.realtimeSinceStartup)) carXAnimation = GEARSHIFT_ANIM;
		else carXAnimation = ACCELERATING_ANIM;
	}

	public virtual void moveBodyDown()
	{
		if (carXAnimation != BRAKE_ANIM) carXAnimation = BRAKE_ANIM;
	}

	public virtual void resetBodyRotation()
	{
		if (carXAnimation != IDLE_ANIM) carXAnimation = IDLE_ANIM;
	}

	public virtual void OnCollisionEnter(Collision theCollision)
	{
		// Traffic is matched by the "(Clone)" names that Instantiate gives, so a renamed or
		// directly placed traffic car is ignored.
		if (!death) if (theCollision.gameObject.name == "Bus(Clone)" || theCollision.gameObject.name == "ChevroletExpress(Clone)" || theCollision.gameObject.name == "HatchBack1(Clone)" || theCollision.gameObject.name == "HatchBack2(Clone)" || theCollision.gameObject.name == "HatchBack3(Clone)" || theCollision.gameObject.name == "HatchBack4(Clone)" || theCollision.gameObject.name == "Hummer(Clone)" || theCollision.gameObject.name == "IceCream_Truck(Clone)" || theCollision.gameObject.name == "Jeep(Clone)" || theCollision.gameObject.name == "Lexus(Clone)" || theCollision.gameObject.name == "Pickup_Truck(Clone)" || theCollision.gameObject.name == "Sedan1(Clone)" || theCollision.gameObject.name == "Sedan2(Clone)" || theCollision.gameObject.name == "Sedan3(Clone)" || theCollision.gameObject.name == "Sedan4(Clone)" || theCollision.gameObject.name == "SmallCar1(Clone)" || theCollision.gameObject.name == "SmallCar2(Clone)" || theCollision.gameObject.name == "SmallCar3(Clone)" || theCollision.gameObject.name == "SmallCar4(Clone)" || theCollision.gameObject.name == "Truck_1(Clone)" || theCollision.gameObject.name == "Truck_2(Clone)" || theCollision.gameObject.name == "Volvo(Clone)")
		{
			// In TimeTrail or Challenge, a hit above speed 5 also switches the traffic car off, for
			// the creator's pool to reuse. Every matched hit respawns this car.
			if (!(currentSpeed <= 5)) if (gameMode == "TimeTrail" || gameMode == "Challenge")
					{
						theCollision.gameObject.SetActive(false);
						StartCoroutine(resetCarPosition());
						return;
					}
			StartCoroutine(resetCarPosition());
		}
	}

	/// <summary>
	/// Holds the car kinematic, and timeTrailDeath true, for one second of scaled game time before
	/// placing it back on the road.
	/// </summary>
	public virtual IEnumerator resetCarPosition()
	{
		timeTrailDeath = true;
		GetComponent<Rigidbody>().isKinematic = true;
		yield return new WaitForSeconds(1);
		GetComponent<Rigidbody>().isKinematic = false;
		setNewTimeTrialPosition();
		timeTrailDeath = false;
	}

	public virtual void setNewTimeTrialPosition()
	{
		var mainCameraObj = GameObject.FindGameObjectWithTag("MainCamera");
		var mainCameraScript = mainCameraObj.GetComponent<MainCamera_MyScript>();
		// Keeps the car's current lane (x) and the starting height, but moves it 40 units ahead of
		// the main camera.
		Vector3 pos = startingPosition;
		pos.x = transform.position.x;
		pos.z = mainCameraObj.transform.position.z + 40;
		transform.position = pos;
		// Lets the camera follow again, then gives the car the same small forward velocity as at
		// the start.
		mainCameraScript.stopCamera = false;
		setInitialSpeed();
	}

	public virtual void stopCar()
	{
		// Making the body kinematic and locking the front wheels with a very large brake torque
		// holds the car in place.
		GetComponent<Rigidbody>().AddForce(Vector3.forward * 0);
		GetComponent<Rigidbody>().isKinematic = true;
		frontLeft_wheel.brakeTorque = 1000000;
		frontRight_wheel.brakeTorque = 1000000;
	}

	public virtual void setCarWheels()
	{
		// The chosen wheel style indexes carTiersPrefabs, and the car name indexes the scale
		// table.
		int indexOfwheel = PlayerPrefs.GetInt(selectedCar + "_wheel", 0);
		float scaleValue = scalefactor_Array[getCarIndex(selectedCar)];
		GameObject[] fr_wheels = GameObject.FindGameObjectsWithTag("CarTier_FR");
		GameObject[] rl_wheels = GameObject.FindGameObjectsWithTag("CarTier_RL");
		GameObject[] rr_wheels = GameObject.FindGameObjectsWithTag("CarTier_RR");
		GameObject[] fl_wheels = GameObject.FindGameObjectsWithTag("CarTier_FL");
		// Each existing wheel's local and world positions are read before it is destroyed, so the
		// new wheels land in the same spots.
		Vector3 fr_Pos = fr_wheels[fr_wheels.Length - 1].transform.localPosition;
		Vector3 rl_Pos = rl_wheels[fr_wheels.Length - 1].transform.localPosition;
		Vector3 rr_Pos = rr_wheels[fr_wheels.Length - 1].transform.localPosition;
		Vector3 fl_Pos = fl_wheels[fr_wheels.Length - 1].transform.localPosition;
		Vector3 fr_wPos = fr_wheels[fr_wheels.Length - 1].transform.position;
		Vector3 rl_wPos = rl_wheels[fr_wheels.Length - 1].transform.position;
		Vector3 rr_wPos = rr_wheels[fr_wheels.Length - 1].transform.position;
		Vector3 fl_wPos = fl_wheels[fr_wheels.Length - 1].transform.position;
		int frIndex = 0;
		while (frIndex < fr_wheels.Length)
		{
			var w = fr_wheels[frIndex];
			++frIndex;
			// Destroy takes effect at the end of the frame, so the positions read above stay valid
			// while the clones are made.
			UnityEngine.Object.Destroy(w.gameObject);
		}
		int flIndex = 0;
		while (flIndex < fl_wheels.Length)
		{
			var w = fl_wheels[flIndex];
			++flIndex;
			UnityEngine.Object.Destroy(w.gameObject);
		}
		int rrIndex = 0;
		while (rrIndex < rr_wheels.Length)
		{
			var w = rr_wheels[rrIndex];
			++rrIndex;
			UnityEngine.Object.Destroy(w.gameObject);
		}
		int rlIndex = 0;
		while (rlIndex < rl_wheels.Length)
		{
			var w = rl_wheels[rlIndex];
			++rlIndex;
			UnityEngine.Object.Destroy(w.gameObject);
		}
		GameObject fr_wheelPrefab_clone = UnityEngine.Object.Instantiate(carTiersPrefabs[indexOfwheel], fr_wPos, Quaternion.Euler(0, 0, 0));
		fr_wheelPrefab_clone.transform.parent = gameObject.transform;
		fr_wheelPrefab_clone.transform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
		fr_wheelPrefab_clone.transform.localPosition = fr_Pos;
		// The right-side wheels are turned 180 degrees about y so that they face outward.
		fr_wheelPrefab_clone.transform.localRotation = Quaternion.Euler(0, 180, 0);
		fr_wheelPrefab_clone.tag = "CarTier_FR";
		GameObject rl_wheelPrefab_clone = UnityEngine.Object.Instantiate(carTiersPrefabs[indexOfwheel], rl_wPos, Quaternion.Euler(0, 0, 0));
		rl_wheelPrefab_clone.transform.parent = gameObject.transform;
		rl_wheelPrefab_clone.transform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
		rl_wheelPrefab_clone.transform.localPosition = rl_Pos;
		rl_wheelPrefab_clone.transform.localRotation = Quaternion.Euler(0, 0, 0);
		rl_wheelPrefab_clone.tag = "CarTier_RL";
		GameObject rr_wheelPrefab_clone = UnityEngine.Object.Instantiate(carTiersPrefabs[indexOfwheel], rr_wPos, Quaternion.Euler(0, 0, 0));
		rr_wheelPrefab_clone.transform.parent = gameObject.transform;
		rr_wheelPrefab_clone.transform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
		rr_wheelPrefab_clone.transform.localPosition = rr_Pos;
		rr_wheelPrefab_clone.transform.localRotation = Quaternion.Euler(0, 180, 0);
		rr_wheelPrefab_clone.tag = "CarTier_RR";
		GameObject fl_wheelPrefab_clone = UnityEngine.Object.Instantiate(carTiersPrefabs[indexOfwheel], fl_wPos, Quaternion.Euler(0, 0, 0));
		fl_wheelPrefab_clone.transform.parent = gameObject.transform;
		fl_wheelPrefab_clone.transform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
		fl_wheelPrefab_clone.transform.localPosition = fl_Pos;
		fl_wheelPrefab_clone.transform.localRotation = Quaternion.Euler(0, 0, 0);
		fl_wheelPrefab_clone.tag = "CarTier_FL";
		// Redirects the wheel transforms to the new clones so rotateTiers spins them.
		frontLeft_Trans = fl_wheelPrefab_clone.transform;
		frontRight_Trans = fr_wheelPrefab_clone.transform;
		rearLeft_Trans = rl_wheelPrefab_clone.transform;
		rearRight_Trans = rr_wheelPrefab_clone.transform;
	}

	public virtual int getCarIndex(string carname)
	{
		// Maps the 14 listed car names to indices 0 to 13 in the order they are tested, from
		// Shelby_GT500KR_Pro_Touring at 0 to Bugatti at 13. Any other name also returns 0.
		return !(carname == "Shelby_GT500KR_Pro_Touring") ? !(carname == "Renault_ClioSport_V6") ? !(carname == "Jeep_Wrangler_Rubicon") ? !(carname == "Ceptre_ZZ650") ? !(carname == "Dodge_Ram_Offroad") ? !(carname == "Cenzo_CR200") ? !(carname == "Dodge_Charger") ? !(carname == "Chevrolet_Camaro_ZLR") ? !(carname == "Nissan_370Z") ? !(carname == "Zonvord_SS500") ? !(carname == "Dodge_Viper_ACR") ? !(carname == "Audi_R8_V10") ? !(carname == "Koenigsegg_Agera") ? !(carname == "Bugatti") ? 0 : 13 : 12 : 11 : 10 : 9 : 8 : 7 : 6 : 5 : 4 : 3 : 2 : 1 : 0;
	}
}
