/*
 * Drives the locally owned car in a two-player Photon race and decides when the race ends. Start
 * reads the selected car and control scheme from PlayerPrefs, scales the car's stats into torque,
 * braking, handling and gear thresholds, and places the car by host status. While not paused, with
 * an opponent joined and the PhotonView owned locally, FixedUpdate reads input, applies force or
 * drag, and derives speed, steering angle and sideways speed. Update then uses those shared fields
 * to move the car sideways within two x bounds, pick a gear, blend the body's rotation and measure
 * the gap to the opponent. A gap over 500 or a Traffic trigger calls showGameOverWindow, which
 * builds a scoreboard only if no GameOver-tagged object exists.
 */
using UnityEngine;
using TouchControlsKit;
using UnityEngine.UI;

public class VehicleController_OnlineScript : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake; each instance that wakes overwrites it, so it refers to the car that woke
    /// last.
    /// </summary>
    public static VehicleController_OnlineScript vehicleControl_Instance; 

    /// <summary>
    /// Source of the selected car's raw stats, looked up by the car name saved in PlayerPrefs.
    /// </summary>
    public CarUpgradeLevel_SetandGet carProperties;
    bool mobileDevice;

    Transform playerCar_Transform;                  //Player(Car) transform
    Rigidbody playerCar_RigidBody;                  //Player(Car) rigidbody component

    public bool leftTurnSkid;                           //Bool to see if player(Car) is turning left
    public bool rightTurnSkid;                          //Bool to see if player(Car) is turning right

    public float horizontal;                        //Horizontal axis - A & D keys or Joystics in controls
    public float vertical;                          //Vertical axis - W &  S keys or Joystics in controls
    int controller_index;                           //Controller type selected by player(Car)

    /// <summary>
    /// Acceleration stat divided by three; the base of every forward push in applyForce.
    /// </summary>
    int maxTorque;                                  //Maximum engine torque
    /// <summary>
    /// Compared directly with currentSpeed, so it is in the same units: velocity magnitude times
    /// 2.2.
    /// </summary>
    public float topSpeed;                          //Maximum speed
    float inputAcceleration_X;                      //x input accelration direction



    string carXAnimation;                           //Animation code of car body X rotation animations
    string carZAnimation;                           //Animation code of car body Z rotation animations
    float carBody_startingPosition;                 //starting Y Position of carbody
    Vector3 startingPosition;                       //starting postion of Car
    float carBodyMaximumZRotation;                  //Maximum rotation of carbody in z direction
    float carBodyMaximumXRotation;                  //Maximum rotation of carbody in x direction
    float carBodyMaximumYPosition;                  //Maximum position chnage of carbody in Y direction
    bool boundaryCollided;                          //Bool to know if player has collided with a boundary
    bool timeTrailDeath;                            //Bool to know if it is time trail power mode
    bool highspeedReached;                              //Bool to know if highspeed has been achieved
    float highSpeedTime;                                //highspeed time till when speed is maxed
    /// <summary>
    /// Rigidbody speed times 2.2, rounded to a whole number each FixedUpdate; gears, nitro, skid
    /// flags and the top-speed checks all read it.
    /// </summary>
    public float currentSpeed;
    /// <summary>
    /// currentSpeed over topSpeed: 0 at rest and 1 at top speed. It is used as a Mathf.Lerp weight,
    /// which clamps, so values above 1 act as 1.
    /// </summary>
    float speed_factor;
    float brakeFactor;
    float handlingFactor;
    /// <summary>
    /// Handling multiplier reached at full steering input; twice handlingFactor is the value at
    /// zero input.
    /// </summary>
    int topHandling;
    float handMultiplier;
    float accel_factor;
    float addDragValue;
    /// <summary>
    /// Lateral speed in units per second, horizontal times handMultiplier.
    /// </summary>
    float sidewaysSpeed;
    bool accelerationPressed;
    /// <summary>
    /// Raised while touching the opponent's car from behind, cleared when any trigger is left.
    /// </summary>
    bool brakeApplied;
    /// <summary>
    /// Rewritten every FixedUpdate: true whenever the pause button is not active in the hierarchy.
    /// </summary>
    public bool gamePaused;
    bool sheildActivated;
    bool bombActivated;



    public GameObject carbody;                      //player(Car) body gameobject
    GameObject pause_GO;
    public Transform carBody_Transform;

    public Transform frontLeft_Trans;
    public Transform frontRight_Trans;
    public Transform rearLeft_Trans;
    public Transform rearRight_Trans;

    string selectedCar;
    /// <summary>
    /// Yaw in degrees between -25 and 25, set from horizontal; both the car and its body turn to
    /// it.
    /// </summary>
    float steeringangle;
    float gearMinValue;
    float gearMaxValue;
    /// <summary>
    /// Realtime moment until which moveBodyUp picks the gear-shift posture; set half a second ahead
    /// on each upshift.
    /// </summary>
    float gearShiftingTime;
    int previousGear;
    /// <summary>
    /// Fraction of the way through the current gear's speed band, 0 at its lower threshold and 1 at
    /// its upper.
    /// </summary>
    float enginePitch;
    float rotation_x, rotation_z, inputrotationaxis_z;
    /// <summary>
    /// Starting values only; updateCarBodyZRotation replaces the rotation speed and minimum during
    /// Start.
    /// </summary>
    float carBodyRotationSpeed = 2600f;
    float carBodyMinimumRotation = -0.085f;
    float rotation_speed = 10f;
    /// <summary>
    /// Target local position of the body, rebuilt each rotateCarBody from its current position with
    /// only y changed.
    /// </summary>
    Vector3 toPos;

    /// <summary>
    /// Below this speed applyForce forces full throttle and pushes up to seven times maxTorque.
    /// </summary>
    float bottomSpeed = 25f;
    Image nitroBar_Image;
    /// <summary>
    /// nitroBooster multiplies force, 2 while nitro fires and 1 otherwise; nitroTime is nitro left
    /// in seconds, shown on the bar as a fraction of 5.
    /// </summary>
    float nitroBooster, nitroTime = 5f;
    float maxSteeringAngle = 600f;
    float maxSteeringAngle_testing = 500f;
    /// <summary>
    /// Upper speed threshold of each of five gears, filled by setCarPropertiesFromPreference.
    /// </summary>
    int[] gearRatio = new int[5];



    /// <summary>
    /// Posture labels stored in carXAnimation and carZAnimation; rotateCarBody compares them by
    /// value, so only equality between them matters.
    /// </summary>
    string ACCELERATING_ANIM = "Acceleration_Trigger";
    string GEARSHIFT_ANIM = "GrearShift_Trigger";
    string BRAKE_ANIM = "Brake_Trigger";
    string TURNLEFT_ANIM = "TurnLeft_Trigger";
    string TURNRIGHT_ANIM = "TurnRight_Trigger";
    string STRAIGHT_ANIM = "Straight_Trigger";
    string IDLE_ANIM = "Idle_Trigger";

    /// <summary>
    /// x limits of the car's sideways travel: realControls pins the car to them and updateInputAxis
    /// cancels steering past them.
    /// </summary>
    float leftBoundAxis = 50.222f;
    float rightBoundAxis = 55.79f;

    //for showing game over based on player position
    public bool opponentJoined;                             //This variable will be true when opponent joines
    public bool playerHost;                                 //This variable will be true when player is host

    //GameObjects to be instantiated on game over
    public GameObject oneOnOneGameOver_GO;              //GameObject to show one one one score board

    //Flags for the game result
    public bool playerWon;                              //This variable is set to true when player won
    public bool opponentWon;                            //This variable is set to true when opponent won          

    /// <summary>
    /// Null until an object tagged OpponentCar is found; updateOpponentDistance keeps searching
    /// while it is null.
    /// </summary>
    Transform opponentCar_Transform;

    /// <summary>
    /// The owner shows the temp body and the remote copy the main body; showMainBody and
    /// showTempBody swap them for cars but not for bikes.
    /// </summary>
    public GameObject tempBody_GO;
    public GameObject mainBody_GO;


    /// <summary>
    /// Added to the main camera by checkAndCreateGameSound, so destroying it removes only that
    /// component.
    /// </summary>
    AudioSource engineSound;
    public AudioClip engineSound_Clip;

    /// <summary>
    /// Twice the world distance between the two cars, rounded; above 500 the race ends.
    /// </summary>
    public int opponentDistance;                     //current distance from the opponent car
    /// <summary>
    /// True when this car's z is greater than the opponent's; a tie counts as not leading.
    /// </summary>
    public bool leading;                                //players "on wheel" position

    /// <summary>
    /// isMine gates driving, distance checks and collision handling, so only the local owner's copy
    /// drives and judges the race.
    /// </summary>
    public PhotonView myPhotonView;
    int gameSound;




    public GameObject playerLeftHand_GO;
    public GameObject playerRightHand_GO;
    public GameObject playerBody_GO;
    public GameObject steeringWheel_GO;
    public GameObject interir_GO;

    void Awake()
    {
        vehicleControl_Instance = this;        
    }


    void Start()
    {
        // -1 lets the platform use its default frame rate instead of a fixed cap.
        Application.targetFrameRate = -1;
        // Counted once per race, by the player's own car (the opponent's copy runs Start too).
        if (myPhotonView.isMine) increaseGamesPlayed();
        selectedCar = PlayerPrefs.GetString("SelectedCar", "Cenzo_CR200"); //Get the player selected car from preference
        // Needs selectedCar set on the line above, since every stat is looked up by that name.
        setCarPropertiesFromPreference();

        // Defaults to scheme 1, accelerometer steering with the tilt D-pad for throttle;
        // updateInputAxis switches on this index.
        controller_index = PlayerPrefs.GetInt("ControllerIndex", 1);
        inputAcceleration_X = PlayerPrefs.GetFloat("InputAcceleration_X", 0f);

        playerCar_RigidBody = this.gameObject.GetComponent<Rigidbody>();                                                                //Player RigidBody component 
        playerCar_Transform = this.gameObject.GetComponent<Transform>();                                                                //Player Transform component 
        carBody_Transform = carbody.GetComponent<Transform>();                                                                          //CarBody Transform component
        // An object tagged NitroBar holding an Image must exist when the scene starts;
        // updateInputAxis sets its fill every FixedUpdate.
        nitroBar_Image = GameObject.FindGameObjectWithTag("NitroBar").GetComponent<Image>();

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            mobileDevice = true;
        }
        else
        {
            mobileDevice = false;
        }


        carZAnimation = STRAIGHT_ANIM;
        carXAnimation = IDLE_ANIM;
        // Resting height of the body; rotateCarBody lifts relative to it and eases back to it at
        // the bounds.
        carBody_startingPosition = carBody_Transform.localPosition.y;
        playerCar_Transform.rotation = Quaternion.Euler(0f, 0f, 0f); //Rotate Player to face forward


        //Set Players starting position on the basis of HOST status
        if (playerHost)
        {
            // Both start points lie between leftBoundAxis and rightBoundAxis and differ only in x,
            // so the two cars begin side by side.
            startingPosition = new Vector3(51.47f, -1.33f, -5.357143f);    
        }
        else
        {
            startingPosition = new Vector3(54.74f, -1.33f, -5.357143f);   
        }
        playerCar_Transform.position = startingPosition;

        // Sets the tilt limits; the maximum Z rotation and Y lift are both zero.
        updateCarBodyZRotation();

        // Found once here; FixedUpdate reads its active state every step to derive gamePaused, so
        // it must be present.
        pause_GO = GameObject.FindGameObjectWithTag("PauseButton");
        // Moves the rigidbody's centre of mass nine units below the car's origin in local space.
        playerCar_RigidBody.centerOfMass = new Vector3(0f, -9f, 0f); 

        // The owner drives with the temp body visible; the other player's copy shows the main
        // body.
        if (myPhotonView.isMine)
        {
            tempBody_GO.SetActive(true);
            mainBody_GO.SetActive(false);
        }
        else
        {
            tempBody_GO.SetActive(false);
            mainBody_GO.SetActive(true);
        }

    }



    /// <summary>
    /// Angle one shows every cab piece, angle two hides only the driver's body, and angle three
    /// hides all five.
    /// </summary>
    public void cameraAngleOneSelected()
    {
        playerLeftHand_GO.SetActive(true);
        playerRightHand_GO.SetActive(true);
        playerBody_GO.SetActive(true);
        steeringWheel_GO.SetActive(true);
        interir_GO.SetActive(true);
    }

    public void cameraAngleTwoSelected()
    {
        playerLeftHand_GO.SetActive(true);
        playerRightHand_GO.SetActive(true);
        playerBody_GO.SetActive(false);
        steeringWheel_GO.SetActive(true);
        interir_GO.SetActive(true);
    }

    public void cameraAngleThreeSelected()
    {
        playerLeftHand_GO.SetActive(false);
        playerRightHand_GO.SetActive(false);
        playerBody_GO.SetActive(false);
        steeringWheel_GO.SetActive(false);
        interir_GO.SetActive(false);
    }


    /// <summary>
    /// Read, add one, write back; a missing key counts from 0.
    /// </summary>
    void increaseGamesPlayed()
    {
        int totalGamesPlayed = PlayerPrefs.GetInt("TotalGamesPlayed", 0);
        totalGamesPlayed += 1;
        PlayerPrefs.SetInt("TotalGamesPlayed", totalGamesPlayed);
    }




    /// <summary>
    /// Setting opponentJoined unblocks driving in Update and FixedUpdate; the caller is also marked
    /// as host.
    /// </summary>
    public void opponentFound()
    {
        opponentJoined = true;
        playerHost = true;
        findOpponentTransform();
    }


    /// <summary>
    /// Called from updateOpponentDistance each frame until it succeeds; once the car is found the
    /// waiting text is hidden.
    /// </summary>
    void findOpponentTransform()
    {
        GameObject opponentCar_GO = GameObject.FindGameObjectWithTag("OpponentCar");
        if (opponentCar_GO != null)
        {
            opponentCar_Transform = opponentCar_GO.transform;
            GameObject waitText_GO = GameObject.FindGameObjectWithTag("Waiting_GO");
            if (waitText_GO != null)
            {
                waitText_GO.SetActive(false);
            }
        }

    }


    /// <summary>
    /// Uses the horizontal, currentSpeed and sidewaysSpeed values last written by FixedUpdate.
    /// </summary>
    void Update()
    {
        if (!gamePaused && opponentJoined && myPhotonView.isMine)
        {
            carControls();      //Control for keyboard input 
            updateCarGear();    //Update car body gear shashing 
            rotateCarBody();    //Update car body rotation
            updateOpponentDistance();
        }

    }


    void FixedUpdate()
    {
        // Computed before the gate below, so resuming is noticed on the very next physics step.
        gamePaused = !pause_GO.activeInHierarchy;
        if (!gamePaused && opponentJoined && myPhotonView.isMine)
        {
            checkTurnSkidMarks();   //Check for skid marks 
            updateInputAxis();      //Update input axx

            // Runs before currentSpeed is refreshed, so the force choice uses the speed from the
            // previous step.
            applyForce();

            // For example, a velocity of 20 gives 44 before rounding.
            currentSpeed = playerCar_RigidBody.velocity.magnitude * 2.2f;
            currentSpeed = Mathf.Round(currentSpeed);                           // Find current speed - velocity of rigidbody
            // With topSpeed 200 and speed 100 this is 0.5; above top speed it exceeds 1.
            speed_factor = currentSpeed / topSpeed;

            // Uses the horizontal value updateInputAxis just wrote, so steering and sideways speed
            // follow the latest input.
            updateCarControlValues();
        }

    }


    /// <summary>
    /// Scales raw car stats into physics values; e.g. acceleration 90 gives torque 30 and brake 26
    /// gives 2 (both by integer division).
    /// </summary>
    void setCarPropertiesFromPreference()
    {
        maxTorque = carProperties.getAcceleration(selectedCar) / 3;
        topSpeed = carProperties.getSpeed(selectedCar);
        // A handling stat of 50 gives 70.
        handlingFactor = (float)(carProperties.getHandling(selectedCar) * 1.4);
        maxSteeringAngle = (carProperties.getSteeringAngle(selectedCar) * 2);
        brakeFactor = carProperties.getBrake(selectedCar) / 13;


        // Each gear spans a fifth of top speed: topSpeed 200 gives thresholds 40, 80, 120, 160 and
        // 215, the fifth raised by 15 so it lies above top speed.
        float gear_differenceFactor = (topSpeed / 5f);
        for (int i = 0; i < gearRatio.Length; i++)
        {
            if (i == 4) //5th gear
            {
                gearRatio[i] = (int)((i + 1) * gear_differenceFactor + 15);
            }
            else
            {
                gearRatio[i] = (int)((i + 1) * gear_differenceFactor);
            }

        }

        // A top handling stat of 50 gives 95 after truncation.
        topHandling = (int)(carProperties.getTopHandling(selectedCar) * 1.9);
    }

    void updateOpponentDistance()
    {
        if (opponentCar_Transform != null)
        {
            // Cars 251 units apart give 502, which ends the race on the check below.
            opponentDistance = Mathf.RoundToInt(Vector3.Distance(playerCar_Transform.position, opponentCar_Transform.position) * 2);
            if (playerCar_Transform.position.z > opponentCar_Transform.position.z)
            {
                leading = true;
            }
            else
            {
                leading = false;
            }
            // A gap over 500 ends the race: the leader wins and the other player loses.
            if (opponentDistance > 500)
            {
                showGameOverWindow(leading, !leading, true, false);
            }
        }
        else
        {
            // Keeps looking for the opponent each frame until its car appears.
            findOpponentTransform();
        }

    }


    public void showGameOverWindow(bool playerStatus, bool opponentStatus, bool connectionStatus, bool carCrashed)
    {
        // Does nothing while any object tagged GameOver exists, so a scoreboard cannot be stacked
        // on one already present.
        if (GameObject.FindGameObjectWithTag("GameOver") == null)
        {
            playerWon = playerStatus;
            opponentWon = opponentStatus;
            // Created at the origin, then parented to the play canvas; zeroing offsetMin and
            // offsetMax makes its rect match its anchors.
            GameObject scoreBoardGO = Instantiate(oneOnOneGameOver_GO, Vector3.zero, Quaternion.identity);
            GameObject Play_CanvasGO = GameObject.FindGameObjectWithTag("Play_CanvasGO");
            scoreBoardGO.transform.SetParent(Play_CanvasGO.transform);
            scoreBoardGO.transform.localPosition = Vector3.zero;
            scoreBoardGO.transform.localScale = Vector3.one;
            scoreBoardGO.GetComponent<RectTransform>().offsetMax = Vector2.zero;
            scoreBoardGO.GetComponent<RectTransform>().offsetMin = Vector2.zero;
            OneOnOne_OnlineScript oneOnOne = scoreBoardGO.GetComponent<OneOnOne_OnlineScript>();
            // Only playerStatus goes to the scoreboard; opponentStatus is kept in opponentWon.
            oneOnOne.GetAndShowResult(playerStatus, connectionStatus, carCrashed);
            hideCarGameobjects();

            GameObject launchController_GO = GameObject.FindGameObjectWithTag("OnlineGame_GO");
            OnlineGame_Script launchController = launchController_GO.GetComponent<OnlineGame_Script>();
            // Requires an object tagged OnlineGame_GO with an OnlineGame_Script; its controls are
            // hidden once the result shows.
            launchController.hideAllControls();

        }
    }

    void hideCarGameobjects()
    {
        tempBody_GO.SetActive(false);
        mainBody_GO.SetActive(false);
    }


    /// <summary>
    /// Bikes are skipped, leaving whichever body is active unchanged.
    /// </summary>
    public void showMainBody()
    {
        if(selectedCar != "Vintage_Bike" && selectedCar != "Sports_Bike")
        {
            tempBody_GO.SetActive(false);
            mainBody_GO.SetActive(true);
        }
    }

    public void showTempBody()
    {
        if(selectedCar != "Vintage_Bike" && selectedCar != "Sports_Bike")
        {
            tempBody_GO.SetActive(true);
            mainBody_GO.SetActive(false);
        }

    }

    /// <summary>
    /// Removes the AudioSource component from the camera; the camera object stays.
    /// </summary>
    public void destroyGameSound()
    {
        Destroy(engineSound);
    }

    /// <summary>
    /// Adds a looping source at volume 0.45 to the MainCamera when the GameSound setting is 1, the
    /// default, and none exists yet; gameSound records which branch ran.
    /// </summary>
    void checkAndCreateGameSound()
    {
        if (PlayerPrefs.GetInt("GameSound", 1) == 1 && engineSound == null)
        {
            gameSound = 1;
            GameObject cameraGO = GameObject.FindGameObjectWithTag("MainCamera");
            engineSound = cameraGO.AddComponent<AudioSource>();
            engineSound.clip = engineSound_Clip;
            engineSound.Play();
            engineSound.loop = true;
            engineSound.volume = 0.45f;
        }
        else
        {
            gameSound = 0;
            if (engineSound != null)
            {
                Destroy(engineSound);
            }
        }
    }


    /// <summary>
    /// Sets the rigidbody moving at 3 units per second along world z, replacing any existing
    /// velocity.
    /// </summary>
    void setInitialSpeed()
    {
        playerCar_RigidBody.velocity = new Vector3(0f, 0f, 3f);
    }


    void updateCarControlValues()
    {
        // Works on the size of the input and restores the sign afterwards: horizontal -0.4 gives
        // angle 10, then -10.
        float input_horizontal = horizontal;
        if (input_horizontal < 0)
        {
            input_horizontal = input_horizontal * (-1);
        }

        // Mathf.Lerp clamps its weight, so inputs beyond 1, possible when two axes are summed,
        // still stop at 25 degrees.
        steeringangle = Mathf.Lerp(0F, 25F, input_horizontal);
        if (horizontal < 0)
        {
            steeringangle = steeringangle * (-1);
        }

        // Handling and top handling stats of 50 give 140 at zero input and 95 at full; at input
        // 0.5 it is 117.5, so sidewaysSpeed is 58.75.
        handMultiplier = Mathf.Lerp(2f * handlingFactor, topHandling, input_horizontal);
        // Sideways speed per second, applied each frame by Translate in realControls.
        sidewaysSpeed = horizontal * handMultiplier;
    }




    /// <summary>
    /// Skid flags need more than half steering and speed above 100; otherwise both are cleared.
    /// </summary>
    void checkTurnSkidMarks()
    {
        if (horizontal < -0.5 && currentSpeed > 100f)
        {
            leftTurnSkid = true;
            rightTurnSkid = false;
        }
        else if (horizontal > 0.5 && currentSpeed > 100f)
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




    void rotateCarBody()
    {
		rotation_x = 0f;
        rotation_z = 0f;
        // Roll request for this frame scales with steering and frame time: speed 4000, horizontal
        // 0.5 and 0.016 s give 32 degrees.
        inputrotationaxis_z = carBodyRotationSpeed * horizontal * Time.deltaTime;
        toPos = carBody_Transform.localPosition;

        //calculate roation in Z direction based on car posture animation
        if (carZAnimation == TURNLEFT_ANIM)
        {
            // While turning, the body is lifted by carBodyMaximumYPosition and the roll is capped
            // at the maximum in the turn's direction.
            toPos.y = carBody_startingPosition + carBodyMaximumYPosition;

            if (inputrotationaxis_z > -(carBodyMaximumZRotation))
            {
                rotation_z = inputrotationaxis_z;
            }
            else
            {
                rotation_z = -carBodyMaximumZRotation;
            }

        }
        else if (carZAnimation == TURNRIGHT_ANIM)
        {
            toPos.y = carBody_startingPosition + carBodyMaximumYPosition;

            if (inputrotationaxis_z < carBodyMaximumZRotation)
            {
                rotation_z = inputrotationaxis_z;
            }
            else
            {
                rotation_z = carBodyMaximumZRotation;
            }

        }
        else
        {
            // With no turn posture the roll follows the input uncapped and the body returns to its
            // resting height.
            rotation_z = inputrotationaxis_z;
            toPos.y = carBody_startingPosition;
        }


        //calculate roation in X direction based on car posture animation
        if (carXAnimation == BRAKE_ANIM)
        {
            rotation_x = (carBodyMaximumXRotation);
        }
        else if (carXAnimation == GEARSHIFT_ANIM)
        {
            rotation_x = carBodyMaximumZRotation / 2f;
        }
        else if (carXAnimation == ACCELERATING_ANIM)
        {
            rotation_x = -(carBodyMaximumXRotation);
        }
        else
        {
            rotation_x = 0;
        }

        // Bikes lean the opposite way to cars, so the roll sign is flipped.
        if (selectedCar == "Sports_Bike" || selectedCar == "Vintage_Bike")
        {
            rotation_z = -1f * rotation_z;
        }



        // The blend speeds up from 2 toward 30 as the steering input grows, either way.
        rotation_speed = Mathf.Lerp(2f, 30f, Mathf.Abs(horizontal));

        // At either bound the body eases back to level and resting height, ignoring steering and
        // posture.
        if (transform.position.x >= rightBoundAxis || transform.position.x <= leftBoundAxis)
        {
            toPos.y = carBody_startingPosition;
            // The blend weight is frame time times rotation_speed: at speed 30 and 0.02 s the body
            // covers 60% of the remaining gap per frame. The targets are world rotations, so the
            // body's yaw is set to steeringangle absolutely, not relative to the car.
            carBody_Transform.rotation = Quaternion.Lerp(carBody_Transform.rotation, Quaternion.Euler(0f, 0f, 0f), Time.deltaTime * rotation_speed);
            carBody_Transform.localPosition = Vector3.Lerp(carBody_Transform.localPosition, toPos, Time.deltaTime * rotation_speed);
        }
		else{
        //rorate car body based on previously calculated rotation values      
		carBody_Transform.rotation = Quaternion.Lerp(carBody_Transform.rotation, Quaternion.Euler(rotation_x, steeringangle, rotation_z), Time.deltaTime * rotation_speed);
        carBody_Transform.localPosition = Vector3.Lerp(carBody_Transform.localPosition, toPos, Time.deltaTime * rotation_speed);
		}



    }



    void updateCarGear()
    {
        int gear = 0;           //based on speed car cant go faster when it is in first gear
        // Picks the first gear whose threshold is above currentSpeed; with thresholds 40, 80, 120,
        // 160 and 215, speed 95 gives gear 2.
        for (int i = 0; i < gearRatio.Length; ++i)
        {
            if (gearRatio[i] > currentSpeed)
            {
                gear = i;
                break;
            }
        }

        // Gear 0 starts at speed 0 and higher gears start at the previous threshold, so speed 95
        // gets the band 80 to 120 and a pitch of 0.375.
        if (gear == 0)
        {
            gearMinValue = 0f;
        }
        else
        {
            gearMinValue = gearRatio[gear - 1];
        }
        gearMaxValue = gearRatio[gear];

        // Only an upshift starts the half-second gear-shift window, measured in realtime so the
        // time scale does not stretch it.
        if (previousGear < gear)
        {
            gearShiftingTime = Time.realtimeSinceStartup + 0.5f;
        }
        previousGear = gear;

        //calculates engine pitch based on current gear 
        enginePitch = (currentSpeed - gearMinValue) / (gearMaxValue - gearMinValue);
    }



    /// <summary>
    /// Every tilt limit is zero, so rotateCarBody cannot tilt the body.
    /// </summary>
    public void updateCarBodyZRotation()
    {
        carBodyMaximumXRotation = 0;
        carBodyMaximumYPosition = 0f;
        carBodyMaximumZRotation = 0;
        // Replaces the field defaults of 2600 and -0.085.
        carBodyRotationSpeed = 4000;
        carBodyMinimumRotation = 0.085f;
    }


    void applyForce()
    {
        // Below bottomSpeed, throttle is forced to 1, so braking has no effect there; maxTorque 30
        // at speed 10 of 200 pushes Lerp(210, 30, 0.05) = 201.
        if (currentSpeed < bottomSpeed) // Accelerate
        {
            vertical = 1f;
            accel_factor = Mathf.Lerp(maxTorque * 7, maxTorque, speed_factor) * (vertical) * nitroBooster;
            playerCar_RigidBody.AddForce(Vector3.forward * accel_factor);
            playerCar_RigidBody.drag = 0.01f;
        }
        else if (vertical < 0) // Braking
        {
            // Braking adds drag instead of reverse force, easing from brakeFactor at rest to half
            // of it at top speed; nitro forces throttle to 1, so nitroBooster is 1 here.
            addDragValue = Mathf.Lerp(brakeFactor, brakeFactor/2f, speed_factor * nitroBooster);
            playerCar_RigidBody.drag = addDragValue;
        }
        else if (currentSpeed >= (topSpeed))
        {
            // At or above top speed no force is added and drag stays low, so the car coasts.
            playerCar_RigidBody.drag = 0.01f;
        }
        else    // Normal Down Force
        {
            // The push fades from three times maxTorque at rest to maxTorque at top speed and
            // scales with throttle: maxTorque 30 at half speed gives 60, or 120 with nitro.
            accel_factor = Mathf.Lerp((maxTorque * 3), (maxTorque), speed_factor) * (vertical) * nitroBooster;
            playerCar_RigidBody.AddForce(Vector3.forward * accel_factor);
            playerCar_RigidBody.drag = 0.01f;
        }
    }



    void carControls()
    {
        realControls();     //Keyboard control is tha main unit remaining controls call this at the end

    }




    void realControls()
    {

        // Past the left bound and not steering right: snap x to the bound, straighten the car and
        // body, and skip the sideways move, so only steering right frees the car.
        if (playerCar_Transform.position.x < leftBoundAxis && horizontal * 10f <= 0)
        {

            if (horizontal < 0f) horizontal = 0f;
            Vector3 PositionAdjust = playerCar_Transform.position;
            PositionAdjust.x = leftBoundAxis;
            playerCar_Transform.position = PositionAdjust;
            playerCar_RigidBody.transform.eulerAngles = Vector3.zero;
            carBody_Transform.eulerAngles = Vector3.zero;
            steeringangle = 0f;
            boundaryCollided = true;
            carZAnimation = IDLE_ANIM;
        }
        else if (playerCar_Transform.position.x > rightBoundAxis && horizontal * 10f >= 0)
        {
            // The right bound mirrors the left: the car stays pinned until steering turns left.
            if (horizontal > 0f) horizontal = 0f;
            Vector3 PositionAdjust = playerCar_Transform.position;
            PositionAdjust.x = rightBoundAxis;
            playerCar_Transform.position = PositionAdjust;
            playerCar_RigidBody.transform.eulerAngles = Vector3.zero;
            carBody_Transform.eulerAngles = Vector3.zero;
            steeringangle = 0f;
            boundaryCollided = true;
            carZAnimation = IDLE_ANIM;
        }
        else
        {
            setTurnAnimation(); //set turn values for car body rotation method
            if (!gamePaused)
            {
                // Translate moves along the car's local x, turned by the yaw set on the next line
                // a frame earlier; sidewaysSpeed 58.75 at 0.016 s moves about 0.94 units.
                playerCar_Transform.Translate(new Vector3(sidewaysSpeed * Time.deltaTime, 0f, 0f)); //translate car in horizontal direction
                playerCar_RigidBody.transform.rotation = Quaternion.Euler(0f, steeringangle, 0f); //rotate car towards steering angle
            }
            boundaryCollided = false;
        }

        // The top-speed flag and timer start within 3 of topSpeed; the timer keeps its total when
        // the speed drops.
        if (currentSpeed >= (topSpeed - 3f))
        {
            highspeedReached = true;
            highSpeedTime += Time.deltaTime;
        }
        else
        {
            highspeedReached = false;
        }
    }



    /// <summary>
    /// Shows the gear-shift posture during the half second after an upshift, then the accelerating
    /// one.
    /// </summary>
    void moveBodyUp()
    {
        if (gearShiftingTime > Time.realtimeSinceStartup)
        {
            carXAnimation = GEARSHIFT_ANIM;
        }
        else
        {
            carXAnimation = ACCELERATING_ANIM;
        }
    }


    void moveBodyDown()
    {
        if (carXAnimation != BRAKE_ANIM)
        {
            carXAnimation = BRAKE_ANIM;
        }
    }



    void resetBodyRotation()
    {
        if (carXAnimation != IDLE_ANIM)
        {
            carXAnimation = IDLE_ANIM;
        }
    }



    void setTurnAnimation()
    {
        // A dead zone of 0.001 on each side keeps tiny input from choosing a turn posture.
        if (horizontal < -0.001)
        {
            carZAnimation = TURNLEFT_ANIM;
        }
        else if (horizontal > 0.001)
        {
            carZAnimation = TURNRIGHT_ANIM;
        }
        else
        {
            carZAnimation = IDLE_ANIM;
        }
    }



    void updateInputAxis()
    {
        // nitroTime 2.5 fills the bar halfway.
        nitroBar_Image.fillAmount = nitroTime / 5f;
        // An index outside 0 to 6 leaves horizontal and vertical at their last values.
        switch (controller_index)
        {
            case 0: //Arrows and Tilting
                // Touch and keyboard axes add together, so using both can reach 2.
                horizontal = TCKInput.GetAxis("steeringWheel", AxisType.X) + Input.GetAxis("Horizontal");
                vertical = TCKInput.GetAxis("moveJoystick", AxisType.Y) + Input.GetAxis("Vertical");
                break;
            case 1: //Steering Control - Tilting and D-Pad
                horizontal = (Input.acceleration.x);
                vertical = TCKInput.GetAxis("DPad_TILTING_ACCELRATION", AxisType.Y);
                break;
            case 2: //ArrowControl - Both Arrow 
                // Steering is divided by 8, so a full press gives 0.125 and about 3 degrees of
                // steering.
                horizontal = TCKInput.GetAxis("DPad_ARROW_STEER", AxisType.X) / 8f;
                vertical = TCKInput.GetAxis("DPad_ARROW_ACCELRATION", AxisType.X);
                break;
            case 3: // Joystick
                horizontal = TCKInput.GetAxis("Joystick", AxisType.X);
                vertical = TCKInput.GetAxis("Joystick", AxisType.Y);
                break;
            case 4: //AutoSteer - Tilting and DPad-Arrow
                horizontal = TCKInput.GetAxis("steeringWheel_AUTO", AxisType.X) + Input.GetAxis("Horizontal");
                // Auto throttle: vertical is 1 unless the brake pad reads negative, in which case
                // that value brakes.
                if (TCKInput.GetAxis("DPad_AUTOSTEER_BRAKE", AxisType.X) < 0)
                {
                    vertical = TCKInput.GetAxis("DPad_AUTOSTEER_BRAKE", AxisType.X);
                }
                else
                {
                    vertical = 1f;
                }

                break;
            case 5: //Tilting Controls - Giro and Steer Right
                horizontal = (Input.acceleration.x);
                if (TCKInput.GetAxis("DPad_AUTO_TILT_BRAKE", AxisType.X) < 0)
                {
                    vertical = TCKInput.GetAxis("DPad_AUTO_TILT_BRAKE", AxisType.X);
                }
                else
                {
                    vertical = 1f;
                }
                break;

            case 6: //DPad Controls - Steering and Analog Brake 
                horizontal = TCKInput.GetAxis("DPad_STEERING", AxisType.X) / 8f;
                if (TCKInput.GetAxis("DPad_BRAKE", AxisType.X) < 0)
                {
                    vertical = TCKInput.GetAxis("DPad_BRAKE", AxisType.X);
                }
                else
                {
                    vertical = 1f;
                }
                break;
        }

        // Steering further outward past a bound is cancelled; steering back inward is kept.
        if (playerCar_Transform.position.x >= rightBoundAxis && horizontal > 0)
        {
            horizontal = 0f;
        }
        else if (transform.position.x <= leftBoundAxis && horizontal < 0)
        {
            horizontal = 0;
        }

        // Nitro needs the button, speed below top and time left; it drains one second per second,
        // doubles force and forces full throttle.
        if (TCKInput.GetAxis("DPad_NITRO", AxisType.X) != 0f && currentSpeed < topSpeed && nitroTime > 0f)
        {
            nitroTime -= Time.deltaTime;
            nitroBooster = 2f;
            vertical = 1f;
        }
        else
        {
            nitroBooster = 1f;
            // Refills at a sixth of real time while under 4.9, so an empty tank takes 29.4 seconds
            // to reach 4.9.
            if (nitroTime < 4.9f)
            {
                nitroTime += (Time.deltaTime / 6f);
            }
        }
    }


    void OnTriggerEnter(Collider collider)
    {
        // Logs every trigger entered, on both copies of the car.
        Debug.Log("Collided with " + collider.tag);
        if (myPhotonView.isMine)
        {
            // Traffic ends the race as a crash: the player loses and the opponent wins.
            if (collider.tag == "Traffic")
            {
                showGameOverWindow(false, true, true, true);
            }
            else if (collider.tag == "OpponentCar" && !leading)
            {
                brakeApplied = true;
            }
        }
    }

    void OnTriggerStay(Collider collider)
    {
        if (myPhotonView.isMine)
        {


            // Keeps the flag up for as long as the trailing car stays inside the opponent's
            // trigger.
            if (collider.tag == "OpponentCar" && !leading)
            {
                brakeApplied = true;
            }
        }
    }

    void OnTriggerExit(Collider collider)
    {
        if (myPhotonView.isMine)
        {
            // Leaving any trigger clears the flag, not only the opponent's.
            if (brakeApplied)
            {
                brakeApplied = false;
            }
        }
    }

}
