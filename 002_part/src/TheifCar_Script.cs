/*
 * Drives a thief car forward along z on a road of four lanes, whose x centers are kept in the
 * track fields. Update first runs turnCar, which slides the car sideways toward targetAxis while
 * showIndicator is set and the side collider reports the lane clear. It then either freezes the
 * car, if the player's car reports death, or runs carControls. carControls picks one rule per
 * frame from the car's speed, its distance to the player and the flags set by the
 * TheifCar_BrakeCheck and TheifCar_TurnCheck triggers. Some of those rules set showIndicator,
 * which starts a lane change. setTurnDirection alternates the target between the two outer lanes.
 */
using System;
using UnityEngine;

[Serializable]
public class TheifCar_Script : MonoBehaviour
{
    public int MOVABLE;
    public GameObject collisiondetector_obj;
    public GameObject turndetector_obj;
    /// <summary>
    /// Lane center x positions, ordered from left to right.
    /// </summary>
    private float track1_x = 47.71F;
    private float track2_x = 51.62F;
    private float track3_x = 54.45F;
    private float track4_x = 58.29F;
    public GameObject leftCollider;
    public GameObject rightCollider;
    public Quaternion rotation_traffic = Quaternion.Euler(0, 0, 0);
    public int driveDirection;
    public float maxActualTorque;
    /// <summary>
    /// Set in Start to three times maxActualTorque; force is derived from it.
    /// </summary>
    private float maxTorque;
    public float topSpeed = 30;
    public float currentSpeed;
    public Vector3 carforwarddirection_vector = Vector3.forward;
    public Vector3 carreversedirection_vector = Vector3.back;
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
    /// <summary>
    /// Lane-change side, either "Left" or "Right"; it chooses which side collider
    /// checkSideClearOrNot reads and which way the car tilts.
    /// </summary>
    private string moveDirection = "Right";
    private Rigidbody theifCar_Rigidbody;
    private Transform theifCar_Transform;
    public float force;
    private float speed_factor;
    private float accel_factor;
    private float bottomSpeed = 20;
    /// <summary>
    /// Set and cleared by the TheifCar_BrakeCheck trigger and read in carControls; the turn flag
    /// below works the same way through TheifCar_TurnCheck.
    /// </summary>
    public bool brakeCheck_Collison;
    public bool turnCheck_Collison;
    public GameObject theifMissed_GO;
    private CreateNewTrafficObject createScript;
    /// <summary>
    /// Caches the rigidbody, the transform and both side collider scripts; every later method
    /// relies on these references.
    /// </summary>
    public virtual void Awake()
    {
        theifCar_Rigidbody = this.gameObject.GetComponent<Rigidbody>();
        theifCar_Transform = this.gameObject.transform;
        rightColliderScript = rightCollider.GetComponent<RightTrafficCheck>();
        leftColliderScript = leftCollider.GetComponent<LeftTrafficCheck>();
    }
    public virtual void Start()
    {
        // The default target is the right-most lane; when MOVABLE is 1, setTurnDirection flips
        // moveDirection to Left and the target to track1_x.
        targetAxis = track4_x;
        GameObject createObj = GameObject.FindGameObjectWithTag("CreateTraffic");
        createScript = createObj.GetComponent<CreateNewTrafficObject>();
        temp_xposition = theifCar_Transform.position.x;
        Vector3 reusable_pos = theifCar_Transform.position;
        // Pins the car to road height; carControls repeats this every frame.
        reusable_pos.y = -1.4F;
        theifCar_Transform.position = reusable_pos;
        driveDirection = 1;
        theifCar_Rigidbody.centerOfMass = new Vector3(0, -9.81F, 0);
        theifCar_Rigidbody.velocity = new Vector3(0, 0, 3);
        force = ((float)Math.Round((maxTorque / driveDirection)));
        if (MOVABLE == 1)
            setTurnDirection();
        maxTorque = 3 * maxActualTorque;
        // driveDirection is 1 here, so force equals maxTorque; for example, maxActualTorque 100
        // gives force 300.
        force = ((float)Math.Round((maxTorque / driveDirection)));
    }
    public virtual void Update()
    {
        turnCar();
        // While the player's car is dead, only stopCars runs after turnCar, which makes the
        // rigidbody kinematic.
        if (CarControl_MyScript.carControl_Instance.death)
            stopCars();
        else
        {
            carControls();
            // Clamps x to the road: below 46.81 it snaps to 47.13, and above 59.11 it snaps to
            // 58.8, both just inside the outer lanes.
            if (theifCar_Transform.position.x < 46.81F)
            {
                Vector3 reusable_pos = theifCar_Transform.position;
                reusable_pos.x = 47.13F;
                theifCar_Transform.position = reusable_pos;
            }
            else if (theifCar_Transform.position.x > 59.11F)
            {
                Vector3 reusable_pos = theifCar_Transform.position;
                reusable_pos.x = 58.8F;
                theifCar_Transform.position = reusable_pos;
            }
        }
    }
    public virtual void setTurnDirection()
    {
        // Toggles between the outer lanes: Left becomes Right with target track4_x, and Right
        // becomes Left with target track1_x.
        if (moveDirection == "Left")
        {
            moveDirection = "Right";
            targetAxis = track4_x;
        }
        else if (moveDirection == "Right")
        {
            moveDirection = "Left";
            targetAxis = track1_x;
        }
    }
    public virtual void turnCar()
    {
        if (showIndicator)
        {
            checkSideClearOrNot();
            // If the chosen side is blocked, the direction flips at once, so the next frame tests
            // the other side.
            if (sideClear)
            {
                // Lateral speed falls as speed nears topSpeed: at 15 of 30 (speed_factor 0.5),
                // Lerp(11.25, 3.75, 0.5) gives 7.5.
                turningSpeed = Mathf.Lerp(0.75F * currentSpeed, 0.25F * currentSpeed, speed_factor);
                // The target point lies 3 units ahead, so the sideways move is diagonal;
                // temp_xposition records the new x for the branch where the car is not turning.
                theifCar_Transform.position = Vector3.MoveTowards(theifCar_Transform.position, new Vector3(targetAxis, theifCar_Transform.position.y, theifCar_Transform.position.z + 3), turningSpeed * Time.deltaTime);
                temp_xposition = theifCar_Transform.position.x;
                // Within one unit of the outer target lane the turn ends, and the direction flips
                // ready for the next lane change.
                if ((theifCar_Transform.position.x < track1_x + 1 && targetAxis == track1_x) || (theifCar_Transform.position.x > track4_x - 1 && targetAxis == track4_x))
                {
                    showIndicator = false;
                    setTurnDirection();
                }
            }
            else
                setTurnDirection();
        }
        else
        {
            // When the car is not turning, its tilt eases back to level and x is rewritten to the
            // last recorded lane position every frame.
            theifCar_Transform.rotation = Quaternion.Lerp(theifCar_Transform.rotation, Quaternion.Euler(0, 0, 0), Time.deltaTime * 10);
            Vector3 reusable_pos = theifCar_Transform.position;
            reusable_pos.x = temp_xposition;
            theifCar_Transform.position = reusable_pos;
        }
    }
    public virtual void carControls()
    {
        // Speed is the velocity magnitude times 2.2, rounded; speed_factor divides it by topSpeed,
        // so 15 over 30 gives 0.5.
        currentSpeed = theifCar_Rigidbody.velocity.magnitude * 2.2F;
        currentSpeed = Mathf.Round(currentSpeed);
        speed_factor = currentSpeed / topSpeed;
        // The branches are tried in order and the first match wins: below bottomSpeed (20) the car
        // gets a fixed 1500 forward push; more than 30 units behind the player it is recycled;
        // more than 350 ahead of the player it stops dead.
        if (currentSpeed < bottomSpeed)
        {
            theifCar_Rigidbody.AddForce(Vector3.forward * 1500);
            theifCar_Rigidbody.AddForce(Vector3.back * 0);
        }
        else if ((CarControl_MyScript.carControl_Instance.playerCar_Transform.position.z - theifCar_Transform.position.z) > 30)
            createNewTheifAndDestroy();
        else if ((CarControl_MyScript.carControl_Instance.playerCar_Transform.position.z + 350) < theifCar_Transform.position.z)
        {
            applySuddenBrake();
            showIndicator = false;
        }
        else if (brakeCheck_Collison)
        {
            // The brake trigger raises the indicator so that turnCar tries a lane change, and
            // applyBrake holds the speed at 12.
            showIndicator = true;
            applyBrake();
        }
        else if (turnCheck_Collison)
        {
            // The turn trigger pushes backward, more strongly with speed: from force at
            // speed_factor 0 up to 5 * force at 1; with force 300 and a factor of 0.5 that is 900.
            accel_factor = Mathf.Lerp(force, force * 5, speed_factor);
            theifCar_Rigidbody.AddForce(Vector3.forward * 0);
            theifCar_Rigidbody.AddForce(Vector3.back * accel_factor);
            showIndicator = true;
        }
        else
        {
            // On a free road the forward push shrinks from 2 * force to nothing as speed reaches
            // topSpeed; force 300 at factor 0.5 gives 300.
            accel_factor = Mathf.Lerp(2 * force, 0, speed_factor);
            theifCar_Rigidbody.AddForce(Vector3.forward * accel_factor);
            theifCar_Rigidbody.AddForce(Vector3.back * 0);
        }
        // Rotation is reset to rotation_traffic and height is pinned at -1.4 every frame.
        theifCar_Transform.rotation = rotation_traffic;
        Vector3 reusable_pos = theifCar_Transform.position;
        reusable_pos.y = -1.4F;
        theifCar_Transform.position = reusable_pos;
        previousZPosition = theifCar_Transform.position.z;
    }
    public virtual void setInitialSpeed()
    {
        // Clears the brake, turn, indicator and side flags and sets the velocity to 30 along z, so
        // the car restarts moving forward with no pending lane change.
        brakeCheck_Collison = false;
        turnCheck_Collison = false;
        showIndicator = false;
        leftColliderScript.trafficClear = true;
        rightColliderScript.trafficClear = true;
        theifCar_Rigidbody.velocity = new Vector3(0, 0, 30);
    }
    public virtual void createNewTheifAndDestroy()
    {
        // Asks the CreateNewTrafficObject found in Start for a replacement and spawns
        // theifMissed_GO at a fixed point. This car is then deactivated, not destroyed.
        createScript.createTheifCar = true;
        GameObject.Instantiate(theifMissed_GO, new Vector3(0, 0.75F, 0), Quaternion.identity);
        this.gameObject.SetActive(false);
    }
    public virtual void checkSideClearOrNot()
    {
        // Tilts the car toward moveDirection and copies that side collider's trafficClear into
        // sideClear, which turnCar reads.
        if (moveDirection == "Left")
        {
            theifCar_Transform.rotation = Quaternion.Lerp(theifCar_Transform.rotation, Quaternion.Euler(0, -5, -5), Time.deltaTime * 10);
            sideClear = leftColliderScript.trafficClear;
        }
        else if (moveDirection == "Right")
        {
            theifCar_Transform.rotation = Quaternion.Lerp(theifCar_Transform.rotation, Quaternion.Euler(0, 5, 5), Time.deltaTime * 10);
            sideClear = rightColliderScript.trafficClear;
        }
        showIndicator = true;
    }
    public virtual void applySuddenBrake()
    {
        theifCar_Rigidbody.AddForce(carforwarddirection_vector * 0);
        // Stops the car by setting its velocity to zero.
        theifCar_Rigidbody.velocity = Vector3.zero;
    }
    public virtual void applyBrake()
    {
        theifCar_Rigidbody.AddForce(carforwarddirection_vector * 0);
        theifCar_Rigidbody.AddForce(carreversedirection_vector * 0);
        // Velocity is set only on a non-kinematic body, so after stopCars the car stays frozen.
        if (!theifCar_Rigidbody.isKinematic)
            theifCar_Rigidbody.velocity = new Vector3(0, 0, 12);
    }
    public virtual void destroyGameObject()
    {
        GameObject.Destroy(this.gameObject);
    }
    public virtual void stopCars()
    {
        // A kinematic body no longer responds to forces; applyBrake checks this flag.
        if (!theifCar_Rigidbody.isKinematic)
            theifCar_Rigidbody.isKinematic = true;
    }
    public virtual void Main()
    {
    }
}
