/*
 * Drives an AI opponent along the track's z axis, pacing it against the player car found by the
 * tag Car. For the first four seconds after level load the car is held level with the player.
 * After that, carControls chooses between catch-up force, a hard stop, braking, backing off or
 * cruising, based on distance to the player and the flags set by the brake and turn trigger
 * scripts. turnCar runs first each frame: while showIndicator is set it steers toward an outer
 * lane if the side checker reports clear traffic, otherwise it holds x and straightens the car.
 */
using System;
using UnityEngine;

[Serializable]
public class OpponentCar_MyScript : MonoBehaviour
{
    public GameObject car;
    public CarControl_MyScript carControlScript;

    public int MOVABLE;

    public GameObject collisiondetector_obj;
    public GameObject turndetector_obj;

    /// <summary>
    /// Lane x positions; only track1_x and track4_x serve as turn targets, so the car swerves
    /// between those two outer lanes.
    /// </summary>
    private float track1_x = 50.45f;
    private float track2_x = 52.13f;

    private float track3_x = 53.89f;
    private float track4_x = 55.55f;

    public GameObject leftCollider;
    public GameObject rightCollider;

    public Quaternion rotation_traffic = Quaternion.Euler(0, 0, 0);

    public int driveDirection;

    public float maxActualTorque;

    private float maxTorque;

    public float topSpeed = 30;
    public float currentSpeed;

    public Vector3 carforwarddirection_vector = (Vector3.forward);
    public Vector3 carreversedirection_vector = (Vector3.back);

    public int switchPos;
    private float previousZPosition = -1000;
    public float currentTime;
    public bool showIndicator;
    public bool turning;
    private float highestSpeed = 60;
    private float turningSpeed;

    public bool indicator;

    public float currentTrack_Axis;

    public float targetAxis;

    public float temp_xposition;

    public bool sideClear;

    public RightTrafficCheck rightColliderScript;

    public LeftTrafficCheck leftColliderScript;

    private string moveDirection = "Right";

    private Rigidbody opponentCar_Rigidbody;

    private Transform opponentCar_Transform;

    public float force;

    private float speed_factor;

    private float accel_factor;

    private float bottomSpeed = 20;

    public bool brakeCheck_Collison;
    public bool turnCheck_Collison;

    /// <summary>
    /// Offset from the player's z during the opening four seconds; positive keeps the opponent
    /// behind.
    /// </summary>
    public int startingPointGap;

    public virtual void Awake()
    {
        findPlayerCarScript();
    }

    public virtual void Start()
    {

        // The integer Random.Range excludes its upper bound, so the gap is drawn from -5 to 4.
        startingPointGap = UnityEngine.Random.Range(-5, 5);
        this.targetAxis = this.track4_x;

        this.opponentCar_Rigidbody = this.gameObject.GetComponent<Rigidbody>();
        this.opponentCar_Transform = this.gameObject.transform;
        this.temp_xposition = this.opponentCar_Transform.position.x;

        // Height is pinned to -1.45 here and again after every carControls step, so physics cannot
        // lift or sink the car.
        opponentCar_Transform.position = new Vector3(opponentCar_Transform.position.x, -1.45f, opponentCar_Transform.position.z);

        this.driveDirection = 1;
        this.opponentCar_Rigidbody.centerOfMass = new Vector3(0, -9.81f, 0);
        this.opponentCar_Rigidbody.velocity = new Vector3(0, 0, 3);
        this.force = (float)Math.Round(maxTorque / driveDirection);
        // Movable cars flip to Left here, so their first swerve heads for track1_x.
        if (this.MOVABLE == 1)
        {
            this.setTurnDirection();
        }

        rightColliderScript = rightCollider.GetComponent<RightTrafficCheck>();

        leftColliderScript = leftCollider.GetComponent<LeftTrafficCheck>();

        // force takes its final value here: with maxActualTorque 100 and driveDirection 1,
        // maxTorque is 300 and force is 300.
        maxTorque = 3 * maxActualTorque;
        force = (float)Math.Round(maxTorque / driveDirection);
    }

    public virtual void findPlayerCarScript()
    {
        car = GameObject.FindGameObjectWithTag("Car");
        if (car != null)
        {
            this.carControlScript = car.GetComponent<CarControl_MyScript>();
        }
    }

    public virtual void Update()
    {
        this.turnCar();
        // turnCar still runs during the first four seconds, but only z tracking applies until
        // then.
        if (Time.timeSinceLevelLoad >= 4)
        {
            if (carControlScript.death)
            {
                this.stopCars();
            }
            else
            {

                this.carControls();

                // x is kept on the road: below 48.81 it snaps to 49.13, and above 57.11 it snaps
                // to 56.8.
                if (opponentCar_Transform.position.x < 48.81f)
                {
                    opponentCar_Transform.position = new Vector3(49.13f, opponentCar_Transform.position.y, opponentCar_Transform.position.z);
                }
                else if (opponentCar_Transform.position.x > 57.11f)
                {
                    opponentCar_Transform.position = new Vector3(56.8f, opponentCar_Transform.position.y, opponentCar_Transform.position.z);
                }
            }
        }
        else
        {
            // With startingPointGap 3 and the player at z 100, the opponent sits at z 97.
            opponentCar_Transform.position = new Vector3(opponentCar_Transform.position.x, opponentCar_Transform.position.y, car.transform.position.z - startingPointGap);
        }
    }

    public virtual void setTurnDirection()
    {
        if (this.moveDirection == "Left")
        {
            this.moveDirection = "Right";
            this.targetAxis = this.track4_x;
        }
        else if (this.moveDirection == "Right")
        {
            this.moveDirection = "Left";
            this.targetAxis = this.track1_x;
        }
    }

    public virtual void turnCar()
    {
        if (this.showIndicator)
        {

            checkSideClearOrNot();

            if (sideClear)
            {

                // Mathf.Lerp clamps its factor, so sideways speed ranges from 10 to 25 percent of
                // currentSpeed. At 30 with topSpeed 30, it is 7.5 units per second.
                turningSpeed = Mathf.Lerp(0.1f * currentSpeed, 0.25f * currentSpeed, speed_factor);

                opponentCar_Transform.position = Vector3.MoveTowards(opponentCar_Transform.position, new Vector3(this.targetAxis, opponentCar_Transform.position.y, opponentCar_Transform.position.z + 3), turningSpeed * Time.deltaTime);

                // temp_xposition records the x reached, so the straight branch keeps the car in
                // its new lane.
                this.temp_xposition = opponentCar_Transform.position.x;

                // Within 1 unit of the target outer lane the turn ends, and the direction flips
                // for the next swerve.
                if ((opponentCar_Transform.position.x < (this.track1_x + 1) && this.targetAxis == this.track1_x) || (opponentCar_Transform.position.x > (this.track4_x - 1) && this.targetAxis == this.track4_x))
                {
                    showIndicator = false;
                    setTurnDirection();
                }
            }
            else
            {
                // If the chosen side is blocked, the direction flips, so the next frame tests the
                // opposite side.
                setTurnDirection();
            }

        }
        else
        {
            // maintain the straight forward rotation

            opponentCar_Transform.rotation = Quaternion.Lerp(opponentCar_Transform.rotation, Quaternion.Euler(0, 0, 0), Time.deltaTime * 10);

            opponentCar_Transform.position = new Vector3(this.temp_xposition, opponentCar_Transform.position.y, opponentCar_Transform.position.z);
        }
    }

    public virtual void carControls()
    {
        // Velocity magnitude times 2.2, rounded, is the speed unit that bottomSpeed and topSpeed
        // are measured in.
        currentSpeed = opponentCar_Rigidbody.velocity.magnitude * 2.2f;
        currentSpeed = Mathf.Round(currentSpeed);

        // speed_factor exceeds 1 above topSpeed. Lerp clamps it, so the forward force there falls
        // to zero.
        speed_factor = currentSpeed / topSpeed;

        // Below bottomSpeed a fixed push of 1500 is applied, whatever the flags say.
        if (currentSpeed < bottomSpeed)
        {

            this.opponentCar_Rigidbody.AddForce(Vector3.forward * 1500);
            this.opponentCar_Rigidbody.AddForce(Vector3.back * 0);
        }
        else
        {
            // More than 30 behind the player, the car accelerates and drops all brake and turn
            // state. With force 300 and speed_factor 0.5, the push is 300.
            if (car.transform.position.z > opponentCar_Transform.position.z + 30)
            {
                accel_factor = Mathf.Lerp(2 * force, 0, speed_factor);
                this.opponentCar_Rigidbody.AddForce(Vector3.forward * accel_factor);
                brakeCheck_Collison = false;
                turnCheck_Collison = false;
                showIndicator = false;
            }
            else if (car.transform.position.z + 350 < opponentCar_Transform.position.z)
            {
                // More than 350 ahead of the player, the car is stopped outright.
                applySuddenBrake();
                showIndicator = false;
            }
            else if (brakeCheck_Collison)
            {
                // With traffic ahead, the car brakes and raises showIndicator so that turnCar
                // tries to change lanes.
                showIndicator = true;
                applyBrake();
            }
            else if (turnCheck_Collison)
            {
                // A turn-check hit pushes the car backward with between force and five times
                // force, more at higher speed, and also requests a lane change.
                accel_factor = Mathf.Lerp(force, 5 * force, speed_factor);
                this.opponentCar_Rigidbody.AddForce(Vector3.forward * 0);
                this.opponentCar_Rigidbody.AddForce(Vector3.back * accel_factor);
                showIndicator = true;
            }
            else
            {
                accel_factor = Mathf.Lerp(2 * force, 0, speed_factor);
                this.opponentCar_Rigidbody.AddForce(Vector3.forward * accel_factor);
                this.opponentCar_Rigidbody.AddForce(Vector3.back * 0);
            }

        }

        // Any tilt applied by turnCar earlier in the same Update is replaced here by
        // rotation_traffic.
        opponentCar_Transform.rotation = rotation_traffic;

        opponentCar_Transform.position = new Vector3(opponentCar_Transform.position.x, -1.45f, opponentCar_Transform.position.z);
        previousZPosition = opponentCar_Transform.position.z;

    }

    public virtual void checkSideClearOrNot()
    {
        // Tilts toward the chosen side and reads that side checker's trafficClear flag.
        // showIndicator stays set, so the turn is retried next frame.
        if (moveDirection == "Left")
        {
            opponentCar_Transform.rotation = Quaternion.Lerp(opponentCar_Transform.rotation, Quaternion.Euler(0, -5, -5), Time.deltaTime * 5);
            sideClear = leftColliderScript.trafficClear;
        }
        else if (moveDirection == "Right")
        {
            opponentCar_Transform.rotation = Quaternion.Lerp(opponentCar_Transform.rotation, Quaternion.Euler(0, 5, 5), Time.deltaTime * 5);
            sideClear = rightColliderScript.trafficClear;
        }

        showIndicator = true;
    }

    public virtual void applySuddenBrake()
    {
        this.opponentCar_Rigidbody.AddForce(this.carforwarddirection_vector * 0);
        this.opponentCar_Rigidbody.velocity = Vector3.zero;
    }

    public virtual void applyBrake()
    {
        this.opponentCar_Rigidbody.AddForce(this.carforwarddirection_vector * 0);
        this.opponentCar_Rigidbody.AddForce(this.carreversedirection_vector * 0);

        // Braking sets velocity to 12 along z rather than stopping the car, and only while the
        // body is not kinematic, since stopCars may have made it kinematic.
        if (!this.opponentCar_Rigidbody.isKinematic)
            this.opponentCar_Rigidbody.velocity = new Vector3(0, 0, 12);
    }

    public virtual void destroyGameObject()
    {
        Destroy(this.gameObject);
    }

    public virtual void stopCars()
    {
        // After the player's death the body is frozen, and Update no longer calls carControls.
        if (!this.opponentCar_Rigidbody.isKinematic)
            this.opponentCar_Rigidbody.isKinematic = true;
    }


} // class
