/*
 * Controls one traffic car that is driven along z, moved between four lanes and hidden again,
 * relative to the player's position. Awake and Start fix the lane positions, drive force, ride
 * height and indicator materials, and updateNewValues resets lights, speed and lane target for a
 * new run. Each frame, Update either lifts away a car that was hit, stops it after the player's
 * death, or runs the lane change and carControlsCheck. That check sets the brake and accelerate
 * flags, spawns the next car or hides this one. FixedUpdate then reads those flags and applies
 * force or braking.
 */
using UnityEngine;

[System.Serializable]

public class TrafficScript : MonoBehaviour
{

	public TrafficCar_Brake traffic_brake;
	public int MOVABLE;
	public GameObject collisiondetector_obj;
	private float track1_x;
	private float track2_x;
	private float track3_x;
	private float track4_x;
	public GameObject leftCollider, rightCollider;
	public Quaternion rotation_traffic;
	private float accel_factor;
	public int driveDirection;
	private float maxTorque;
	public float topSpeed;
	public float currentSpeed;
	public bool createNewTrafficFront;
	public Vector3 carforwarddirection_vector;
	public Vector3 carreversedirection_vector;
	public int switchPos;
	private float previousZPosition = -1000;
	public float currentTime;
	public bool showIndicator, turning;
	private float highestSpeed = 60;
	public GameObject left_indicator, right_indicator;
	public Material[] leftindicator_materials, rightindicator_materials;
	public bool indicator;
	public float currentTrack_Axis, targetAxis;
	public float temp_xposition;
	public bool sideClear;
	public Material indicator_off, indicator_on;
	public GameObject trafficCar_Body;
	public LeftTrafficCheck leftCheck;
	public RightTrafficCheck rightCheck;
	private float force;
	public GameObject headlights;
	public Transform trafficTransform;
	private float speed_factor;
	private float y_pos;
	private bool showingCarBody;
	public Rigidbody traffic_RigidBody;
	private bool brake;
	private bool accelerate= true;
	private string  atm;
	public Transform car_shadow;
	private bool  blastCar;
	
	// Use this for initialization
	public virtual void Awake ()
	{
		// The four lane centres sit about 1.7 units apart along x, and setTurnDirection compares
		// lane positions to these exact values.
		track1_x = 50.45f;
		track2_x = 52.13f;
		track3_x = 53.89f;
		track4_x = 55.55f;
		this.maxTorque = 2000;
	  
	  	atm = PlayerPrefs.GetString("Atmosphere","Day");
	}

	public virtual void  Start ()
	{
		// Ride height comes from the object's name and is pinned on every physics step by
		// carControls.
		y_pos = getTrafficCarYPosition ();
		driveDirection = PlayerPrefs.GetInt ("DriveDirections", 2);
		traffic_brake = collisiondetector_obj.GetComponent<TrafficCar_Brake>();
		// A centre of mass far below the body makes the rigidbody hard to tip over.
		traffic_RigidBody.centerOfMass = new Vector3 (0, -9.81f, 0);
		leftindicator_materials = left_indicator.GetComponent<Renderer>().materials;
		rightindicator_materials = right_indicator.GetComponent<Renderer>().materials;
		setLeftIndicatorOFF ();
		setRightIndicatorOFF ();
		// Drive force is the torque split by the drive-direction setting, rounded. It defaults to
		// 2, which gives 1000. A stored value of 0 would make the force infinite.
		force = (float)System.Math.Round (maxTorque / driveDirection);
	}

	public virtual void  updateNewValues ()
	{
		// At night or in snow the indicator objects stay visible and the shadow is hidden;
		// headlights are lit only on cars whose forward vector is Vector3.back.
		if (atm == "Night" || atm == "Snow") 
		{
		showLeftIndicators();
		showRightIndicators();
		car_shadow.gameObject.SetActive(false);

		if (carforwarddirection_vector == Vector3.back) {
			headlights.SetActive(true);
		} else {
			headlights.SetActive(false);
		}
		}
		else
		{
			car_shadow.gameObject.SetActive(true);
			headlights.SetActive(false);
			hideLeftIndicators();
			hideRightIndicators();
		}

		brake = false;
		accelerate = true;

		// The body has to be non-kinematic for the velocity set below and the forces in
		// carControls to move it.
		if(traffic_RigidBody.isKinematic)
			traffic_RigidBody.isKinematic = false;

		// Holding x at the lane's value keeps the car in its lane until a lane change moves it.
		temp_xposition = currentTrack_Axis;
		
		if (this.carforwarddirection_vector == Vector3.forward) {
			// Cars going the player's way start at half of topSpeed along +z, with the shadow
			// shifted to -0.15.
			traffic_RigidBody.velocity = new Vector3 (0, 0, topSpeed * 0.5f);
			Vector3 pos_shadow = car_shadow.localPosition;
			pos_shadow.x = -0.15f;
			car_shadow.localPosition = pos_shadow;
			
		} else if (carforwarddirection_vector == Vector3.back) {
			// Oncoming cars run at half the topSpeed that CreateNewTrafficObject sets just before
			// each reuse, so the halving never piles up.
			topSpeed = topSpeed / 2;
			traffic_RigidBody.velocity = new Vector3 (0, 0, -topSpeed * 0.5f);
			Vector3 pos_shadow1 = car_shadow.localPosition;
			pos_shadow1.x = 0.15f;
			car_shadow.localPosition = pos_shadow1;
		}
	
			
		// Only cars with MOVABLE 1 get a target lane and side checks; the rest keep their lane
		// with both side colliders off.
		if (MOVABLE == 1) {
            setTurnDirection();
			activateColliders ();
		} else {
			deactivateColliders ();
		}

	}

	public virtual void  activateColliders ()
	{
		leftCollider.SetActive (true);
		rightCollider.SetActive (true);
		leftCheck = leftCollider.GetComponent<LeftTrafficCheck>();
		rightCheck = rightCollider.GetComponent<RightTrafficCheck>();
	}

	public virtual void  deactivateColliders ()
	{
		leftCollider.SetActive (false);
		rightCollider.SetActive (false);
	}
	
	public virtual void  setLeftIndicatorOFF ()
	{
		// Renderer.materials hands out a copy, so the cached array is changed and then assigned
		// back for the renderer to see it.
		leftindicator_materials [0] = indicator_off;
		left_indicator.GetComponent<Renderer>().materials = leftindicator_materials;
	}
	
    public virtual void setRightIndicatorOFF() {
        rightindicator_materials[0] = indicator_off;
        right_indicator.GetComponent<Renderer>().materials = rightindicator_materials;
    }

	public virtual void setLeftIndicatorON() {
        left_indicator.SetActive(true);
        leftindicator_materials[0] = indicator_on;
        left_indicator.GetComponent<Renderer>().materials = leftindicator_materials;
    }
	
	public virtual void  setRightIndicatorON ()
	{
		right_indicator.SetActive (true);
		rightindicator_materials [0] = indicator_on;
		right_indicator.GetComponent<Renderer>().materials = rightindicator_materials;
	}

	public virtual void blastTrafficCar() {
		if (!blastCar) {
			blastCar = true;
			// The guard keeps a repeated hit from starting a second timer. After 5 seconds
			// disableBlast hides the car.
			Invoke("disableBlast", 5f);
		}
	}

	public virtual void  disableBlast ()
	{
		blastCar = false;
		Destroy(trafficTransform.GetComponent<AudioSource>());
		if (createNewTrafficFront==false) {
			// A car that never spawned its successor asks for one 60 units ahead of the player
			// before it hides.
			createNewTraffic (CarControl_MyScript.carControl_Instance.playerCar_Transform.position.z + 60);
		}
		hideTrafficCar ();
	}

	// Update is called once per frame

	public virtual void  Update ()
	{


		// An AudioSource on the car marks it as hit; disableBlast destroys that component, so the
		// score is added once per hit.
		if (trafficTransform.GetComponent<AudioSource>()!= null && blastCar == false) {			
            CarControl_MyScript.carControl_Instance.addPowerUpBlastScore ();
			blastTrafficCar();
		} 

		if (blastCar) {
            // The target is rebuilt from the current position each frame, so the car keeps rising
            // and moving along (0, 50, 10) at its last measured speed, since currentSpeed is not
            // updated while blasting.
            trafficTransform.position = Vector3.MoveTowards(trafficTransform.position, new Vector3(trafficTransform.position.x, trafficTransform.position.y + 50, trafficTransform.position.z + 10), currentSpeed * Time.deltaTime);
			
		} else if (CarControl_MyScript.carControl_Instance.death == true) {
			stopCars ();
		} else {
			turnCar();
			carControlsCheck ();
		}
	}
	
	public virtual void  showCarBody ()
	{
		trafficCar_Body.SetActive (true);
		showingCarBody = true;
	}
	
	public virtual void  hideCarBody ()
	{	
		trafficCar_Body.SetActive (false);
		showingCarBody = false;
	}
	
	
	//fixed update
	public virtual void  FixedUpdate ()
	{
		if (CarControl_MyScript.carControl_Instance.death == false && blastCar == false) {
			carControls ();
		}
	}
	

	
	public virtual void  setTurnDirection ()
	{
		// Outer lanes move inward, and inner lanes pick either neighbour at random. A
		// currentTrack_Axis that matches no lane exactly leaves targetAxis as it was.
		if (currentTrack_Axis == track1_x) {
			targetAxis = track2_x;
		} else if (currentTrack_Axis == track2_x) {
			targetAxis = getRandomTrackForSecond ();
		} else if (currentTrack_Axis == track3_x) {
			targetAxis = getRandomTrackForThird ();
		} else if (currentTrack_Axis == track4_x) {
			targetAxis = track3_x;
		}
	}
	
	public virtual float getRandomTrackForSecond ()
	{
		// The integer Random.Range excludes its upper bound, so this is 0 or 1.
		int zeroOrOne = Random.Range (0, 2);
		return zeroOrOne != 0 ? track3_x : track1_x;
	}
	
	public virtual float getRandomTrackForThird ()
	{
		int zeroOrOne = Random.Range (0, 2);
		return zeroOrOne != 0 ? track4_x : track2_x;
	}
	
	public virtual void  turnCar ()
	{
		if (showIndicator) {
			blinkIndicator ();
			checkSideClearOrNot ();

			{
				if (sideClear) {
					// Sideways speed is a 25th of currentSpeed per second; at 50 that is 2 units
					// per second, so a 1.7-unit lane change takes under a second.
					trafficTransform.position = Vector3.MoveTowards(trafficTransform.position,
						new Vector3(targetAxis, trafficTransform.position.y, trafficTransform.position.z),
						(currentSpeed/25) * Time.deltaTime);
					temp_xposition = trafficTransform.position.x;
					// MoveTowards lands exactly on the target, so this equality test ends the
					// turn.
					if (trafficTransform.position.x == targetAxis) {
						showIndicator = false;
						setLeftIndicatorOFF ();
						setRightIndicatorOFF ();
						checkAndHideIndicators ();
					}
				}
			}

		} else {
			// Outside a lane change, x is forced back every frame, undoing any sideways drift from
			// physics.
			Vector3 pos = trafficTransform.position;
			pos.x = temp_xposition;
			trafficTransform.position = pos;
		}	

	}

	public virtual void  blinkIndicator ()
	{
		// Toggles every quarter second: the left lamp when the target lane has a smaller x, the
		// right lamp when it is larger. It compares the starting lane, not the current position.
		if (Time.timeSinceLevelLoad > (currentTime + 0.25f)) {
			if ((currentTrack_Axis > targetAxis) && indicator == true) {
				indicator = false;
				setLeftIndicatorOFF ();
				hideLeftIndicators ();
			} else if ((currentTrack_Axis > targetAxis) && indicator == false) {
				indicator = true;
				setLeftIndicatorON ();
				showLeftIndicators ();
			} else if ((currentTrack_Axis < targetAxis) && indicator == true) {
				indicator = false;
				setRightIndicatorOFF ();
				hideRightIndicators ();
			} else if ((currentTrack_Axis < targetAxis) && indicator == false) {
				indicator = true;
				setRightIndicatorON ();
				showRightIndicators ();

			}
			currentTime = Time.timeSinceLevelLoad;
		}
	}
	
	public virtual void  carControls ()
	{
		
		// applyBrake matches the car ahead at 90% of its velocity; the second test is true
		// whenever traffic_brake exists, so any other braking stops the car outright.
		if (brake && traffic_brake.collisiondetected) {
				applyBrake ();
		} else if (brake && traffic_brake) {
				applySuddenBrake ();
		} else if (accelerate) {	
				// The push fades from force at rest to nothing at topSpeed; with force 1000 at
				// half of topSpeed it is 500.
				accel_factor = Mathf.Lerp (force, 0, speed_factor);
				traffic_RigidBody.AddForce (carforwarddirection_vector * accel_factor);
		}
		Vector3 pos = this.transform.position;
		// Ride height and rotation are reset after the forces on each physics step, so bumps and
		// turns never tilt or lift the body.
		pos.y = y_pos;
		this.transform.position = pos;

		trafficTransform.rotation = rotation_traffic;
	}
	
	public virtual void  carControlsCheck ()
	{
		// The velocity magnitude is scaled by 2.2 before it is compared with topSpeed; a topSpeed
		// of 0 would make speed_factor a division by zero.
		currentSpeed = this.traffic_RigidBody.velocity.magnitude * 2.2f;
		speed_factor = currentSpeed / topSpeed;
		// The branches are checked in order. More than 600 units ahead of the player the car holds
		// still, and is recycled if it has already spawned its successor. Within 60 units ahead it
		// spawns a successor once and may start a lane change. currentSpeed is a magnitude and never
		// below 0, so the branch that asks for that never hides a car; cars the player has passed
		// are hidden once they are 15 units behind him.
		if (CarControl_MyScript.carControl_Instance.playerCar_Transform.position.z + 600 < trafficTransform.position.z && createNewTrafficFront == false) {
			brake = true;
			accelerate = false;
		} else if (CarControl_MyScript.carControl_Instance.playerCar_Transform.position.z + 600 < trafficTransform.position.z && createNewTrafficFront == true) {
			brake = true;
			accelerate = false;
			hideTrafficCar ();
		} else if (CarControl_MyScript.carControl_Instance.playerCar_Transform.position.z + 60 > trafficTransform.position.z && createNewTrafficFront == false) {
			brake = false;
			if (MOVABLE == 1) {
				checkSideClearOrNot ();
			}
			accelerate = true;
			// The successor is spawned from this car's own z and lane, and createNewTrafficFront
			// keeps this from happening twice.
			createNewTraffic (gameObject.transform.position.z);
			createNewTrafficFront = true;
		} else if ((CarControl_MyScript.carControl_Instance.playerCar_Transform.position.z + 5 > trafficTransform.position.z && currentSpeed < 0)) {
			brake = true;
			accelerate = false;
			hideTrafficCar ();	
		} else if (CarControl_MyScript.carControl_Instance.playerCar_Transform.position.z > trafficTransform.position.z + 15 || trafficTransform.position.y < -5) {
			brake = true;
			accelerate = false;
			hideTrafficCar ();
		} else if (traffic_brake.collisiondetected) {
			brake = true;
			accelerate = false;
		} else {
			brake = false;
			accelerate = true;
		}

	}
	
	public virtual void  resetIndicator ()
	{
		setLeftIndicatorOFF ();
		setRightIndicatorOFF ();
	}
	
	public virtual void  checkAndHideIndicators ()
	{
		if (atm != "Night" && atm != "Snow") {
			hideLeftIndicators ();
			hideRightIndicators ();
		}
	}

	public virtual void  hideLeftIndicators ()
	{
		left_indicator.SetActive(false);

	}

	public virtual void  hideRightIndicators ()
	{
		right_indicator.gameObject.SetActive(false);
	}

	public virtual void  showLeftIndicators ()
	{
		left_indicator.SetActive(true);		
	}

	public virtual void  showRightIndicators ()
	{
		right_indicator.gameObject.SetActive(true);
		
	}

	public virtual void  hideTrafficCar ()
	{
		showIndicator = false;
		resetIndicator ();
		checkAndHideIndicators();
		deactivateColliders ();
	    	// The car is parked at the origin and deactivated rather than destroyed.
	    	this.transform.position = Vector3.zero;
		this.gameObject.SetActive (false);
	}
	
	public virtual void  checkSideClearOrNot ()
	{
		// The side checks are looked up lazily, because only activateColliders fills them in.
		if (leftCheck == null || rightCheck == null) {
			activateColliders ();
		}
			
		// When targetAxis equals the current x, neither check is read and sideClear keeps its last
		// value; showIndicator is set either way, which starts the turn in turnCar.
		if (targetAxis > trafficTransform.position.x) {
			this.sideClear = rightCheck.trafficClear;
		} else if (targetAxis < trafficTransform.position.x) {
			this.sideClear = leftCheck.trafficClear;
		}
		showIndicator = true;
	}
	
	public virtual void  applySuddenBrake ()
	{
		traffic_RigidBody.AddForce (carforwarddirection_vector * 0);
		if(!traffic_RigidBody.isKinematic)
			traffic_RigidBody.velocity = Vector3.zero;
		
	}

	public virtual void  applyBrake ()
	{
		traffic_RigidBody.AddForce (carforwarddirection_vector * 0);
		if(!traffic_RigidBody.isKinematic)
			traffic_RigidBody.velocity = 0.9f * traffic_brake.oppositeCarSpeed;
	}
	
	public virtual void  createNewTraffic (float currentPosition)
	{  
		GameObject theCreator = GameObject.FindGameObjectWithTag("CreateTraffic");
		CreateNewTrafficObject trafficCreator = theCreator.GetComponent<CreateNewTrafficObject>();
		 trafficCreator.createNewTraffic (currentTrack_Axis, currentPosition);
	}
	
	public virtual void  destroyGameObject ()
	{
		Destroy(this.gameObject);
	}
	
	public virtual void  stopCars ()
	{		
		// On the player's death the car stops where it is and no longer falls.
		if(!traffic_RigidBody.isKinematic)
			traffic_RigidBody.velocity = Vector3.zero;
		
		traffic_RigidBody.useGravity = false;
	}
	
	public virtual float getTrafficCarYPosition ()
    {
        float tempY;
		// Names must match exactly; any other name, including one with a suffix, gets the default
		// -1.4.
		if(gameObject.name == "Bus") { tempY = -1.40f; }
        else if(gameObject.name =="ChevroletExpress") { tempY = -1.342f; }
		else if(gameObject.name =="HatchBack1") { tempY = -1.392f; }
		else if(gameObject.name =="HatchBack2") { tempY = -1.392f; }
		else if(gameObject.name =="HatchBack3") { tempY = -1.392f; }
		else if(gameObject.name =="HatchBack4") { tempY = -1.392f; }
		else if(gameObject.name =="Hummer") { tempY = -1.366f; }
		else if(gameObject.name =="IceCream_Truck") { tempY = -1.391f; }
		else if(gameObject.name =="Jeep") { tempY = -1.35f; }
		else if(gameObject.name =="Lexus") { tempY = -1.370f; }
		else if(gameObject.name =="Van1") { tempY = -1.36f; }
		else if(gameObject.name =="Van2") { tempY = -1.366f; }
		else if(gameObject.name =="Van3") { tempY = -1.384f; }
		else if(gameObject.name =="Parking_lada_niva") { tempY = -1.366f; }
		else if(gameObject.name =="Car1") { tempY = -1.371f; }
		else if(gameObject.name =="Car2") { tempY = -1.38f; }
		else if(gameObject.name =="Car3") { tempY = -1.38f; }
		else if(gameObject.name =="Car4") { tempY = -1.4f; }
		else if(gameObject.name =="Car5") { tempY = -1.4f; }
		else if(gameObject.name =="Van4") { tempY = -1.4f; }
		else if(gameObject.name =="Van5") { tempY = -1.4f; }
		else if(gameObject.name =="Pickup_Truck") { tempY = -1.4f; }
		else if(gameObject.name =="Sedan1") { tempY = -1.4f; }
		else if(gameObject.name =="Sedan2") { tempY = -1.4f; }
		else if(gameObject.name =="Sedan3") { tempY = -1.4f; }
		else if(gameObject.name =="Sedan4") { tempY = -1.4f; }
		else if(gameObject.name =="SmallCar1") { tempY = -1.4f; }
		else if(gameObject.name =="SmallCar2") { tempY = -1.4f; }
		else if(gameObject.name =="SmallCar3") { tempY = -1.4f; }
		else if(gameObject.name =="SmallCar4") { tempY = -1.4f; }
		else if(gameObject.name =="Truck_1") { tempY = -0.412f; }
		else if(gameObject.name =="Truck_2") { tempY = -1.4f; }
		else if(gameObject.name =="Volvo") { tempY = -1.4f; }
		else {tempY = -1.4f;}

        return tempY;

	}

	public virtual void  OnCollisionEnter (Collision theCollision)
	{
		// Reaching the back boundary hides the car at once, whatever its distance to the player.
		if (theCollision.gameObject.tag == "Back_Boundary") {
			brake = true;
			accelerate = false;
			hideTrafficCar ();
		}
	}

}
