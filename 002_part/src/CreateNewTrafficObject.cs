/*
 * Spawns traffic ahead of the player from a fixed pool of 46 objects built in Start: one instance
 * per traffic prefab offline, and road barriers online. Each spawn steps a shared pool index
 * downward, wrapping at zero, and puts the pooled object on one of four lane x positions. It then
 * sets the object's speed, direction and whether it triggers one extra spawn further ahead.
 * Offline distances are added to the player's z, while online they are absolute. In offline
 * PoliceChase, Start tunes the thief car from the player's car, and a call made while
 * createTheifCar is set places the thief instead of a traffic car.
 */
using UnityEngine;
using System;

[Serializable]
public class CreateNewTrafficObject : MonoBehaviour
{
	/// <summary>
	/// Slots are reused by every spawn; offline, only as many slots as there are prefabs are
	/// filled, while online all 46 hold barriers.
	/// </summary>
	private GameObject[] trafficCars_GO = new GameObject[46];
	public GameObject[] trafficCars_Prefabs;

	public GameObject roadBarrier_Prefabs;
	/// <summary>
	/// Incremented on every normal and extra spawn; checkAndGetMovable tests its value modulo 7.
	/// </summary>
	public int trafficCount = 1;

	public GameObject theifCar_GO;
	public GameObject[] powerUp_GO;
	/// <summary>
	/// The four lane x positions; swapTrackPositions exchanges lanes 1-2 with lanes 3-4.
	/// </summary>
	private float track1_x = 50.45f;
	private float track2_x = 52.13f;
	private float track3_x = 53.89f;
	private float track4_x = 55.55f;
	private float track_y = -1.35f;
	/// <summary>
	/// Recomputed on each traffic car setup, so these hold only the last range used.
	/// </summary>
	private float carMaxSpeed;
	private float carMinSpeed;
	/// <summary>
	/// Consumed and cleared by the next createNewTraffic call.
	/// </summary>
	public bool createTheifCar;
	/// <summary>
	/// Decremented before each use and reset to the pool length when it reaches zero or below, so
	/// slots run 45 down to 0.
	/// </summary>
	private int carindex;
	private TheifCar_Script theifCar_Script;
	private string atmosphereName;
	private string gameType;
	public bool showPowerUps;

	public virtual void Awake ()
	{
		this.gameType = PlayerPrefs.GetString ("GameType", "Offline");
	}

	public virtual void Start ()
	{
		// The pool must exist before createFirstTrafficCars. The lane swap also has to happen
		// first, because both the placement and the direction checks read track1_x and track2_x.
		this.checkAndSetPowerUpAvailable ();
		this.checkAndInstantiateTrafficCarsPrefabs ();
		this.checkAndSetCarInitialIndex ();
		this.atmosphereName = PlayerPrefs.GetString ("Atmosphere", "Day");
		string oppositeTrafficSide = PlayerPrefs.GetString ("OppositeTraffic", "LeftSide");
		if (oppositeTrafficSide == "RightSide") {
			this.swapTrackPositions ();
		}
		// Online there is no CarControl_MyScript: the road barriers follow the online car.
		if (this.gameType == "Offline" && CarControl_MyScript.carControl_Instance.gameMode == "PoliceChase") {
			this.theifCar_Script = this.theifCar_GO.GetComponent<TheifCar_Script>();
			// Example: a player topSpeed of 200 gives the thief 150, and its torque is twice the
			// player's maxTorque.
			this.theifCar_Script.topSpeed = 0.75f * CarControl_MyScript.carControl_Instance.topSpeed;
			this.theifCar_Script.maxActualTorque = 2 * CarControl_MyScript.carControl_Instance.maxTorque;
		}
		this.createFirstTrafficCars ();
	}

	public virtual void checkAndSetPowerUpAvailable ()
	{
		string gameMode = PlayerPrefs.GetString ("GameMode", "Endless");
		// Only Endless and TimeTrail turn power-ups on; nothing here sets the flag back to false.
		if (gameMode == "Endless" || gameMode == "TimeTrail") {
			this.showPowerUps = true;
		}
	}

	public virtual void createFirstTrafficCars ()
	{
		// Spawns one car per lane. Online, the positions 0/60/120/180 put the main barriers at z
		// 200/260/320/380 and their extras at 440/500/560/620; offline the main distance is random
		// and these values go unused.
		this.createNewTraffic (this.track1_x, 0f);
		this.createNewTraffic (this.track2_x, 60f);
		this.createNewTraffic (this.track3_x, 120f);
		this.createNewTraffic (this.track4_x, 180f);
	}

	public virtual void createNewTraffic (float track_pos, float currentTrafficPosition)
	{
		// A thief placement takes the place of the normal traffic car for this call.
		if (this.createTheifCar) {
			this.createNewTheifCar (track_pos, currentTrafficPosition);
		} else {
			this.createTrafficCar (track_pos, currentTrafficPosition);
		}
	}

	public virtual void createNewTheifCar (float track_pos, float currentTrafficPosition)
	{
		// Integer overload: the gap is 100 to 149.
		float gapAhead = UnityEngine.Random.Range (100, 150);
		float distance = gapAhead + CarControl_MyScript.carControl_Instance.playerCar_Transform.position.z;
		this.theifCar_GO.transform.position = new Vector3 (track_pos, -1.4f, distance);
		this.theifCar_GO.SetActive (true);
		// Relies on theifCar_Script, which Start assigns only in offline PoliceChase, so
		// createTheifCar must only be set in that mode.
		this.theifCar_Script.setInitialSpeed ();
		this.createTheifCar = false;
		// The extra car goes 50 beyond the thief's gap, e.g. a gap of 120 puts it at player z +
		// 170.
		this.createExtraTraffic (gapAhead, track_pos, currentTrafficPosition);
	}

	public virtual void createTrafficCar (float track_pos, float currentTrafficPosition)
	{
		this.trafficCount++;
		// Example: an index of 0 becomes 46 and then 45, so the last slot is used next.
		if (this.carindex <= 0) {
			this.carindex = this.trafficCars_GO.Length;
		}
		this.carindex--;
		// Offline this is a random integer from 100 to 299 ahead of the player; online it is an
		// absolute z of currentTrafficPosition + 200.
		float distanceValue = this.checkAndGetNewTrafficDistance (currentTrafficPosition);
		Vector3 newPos = this.checkAndGetNewTrafficPosition (track_pos, this.track_y, distanceValue);
		GameObject trafficCar = this.trafficCars_GO [this.carindex];
		trafficCar.SetActive (true);
		trafficCar.transform.position = newPos;
		// The object is reused, so its rotation is reset after whatever happened to it on its
		// previous run.
		trafficCar.GetComponent<Rigidbody> ().rotation = Quaternion.identity;
		this.checkAndUpdateTrafficCarProperties (trafficCar, track_pos, distanceValue, currentTrafficPosition);
	}

	public virtual int checkAndGetMovable (int drivingDir)
	{
		// Driving mode 2 always gives 0. Other modes give 1 only when trafficCount is a multiple
		// of 7, e.g. 14 gives 1 and 15 gives 0.
		if (drivingDir == 2) {
			return 0;
		} else {
			if (this.trafficCount % 7 == 0) {
				return 1;
			} else {
				return 0;
			}
		}
	}

	public virtual void swapTrackPositions ()
	{
		// Example: after the swap, lanes 1 to 4 are at x 53.89, 55.55, 50.45 and 52.13.
		float newTrack1 = this.track1_x;
		float newTrack2 = this.track2_x;
		this.track1_x = this.track3_x;
		this.track2_x = this.track4_x;
		this.track3_x = newTrack1;
		this.track4_x = newTrack2;
	}

	public virtual void createExtraTraffic (float leadDistance, float track, float currentTrafficPosition)
	{
		this.trafficCount++;
		if (this.carindex <= 0) {
			this.carindex = this.trafficCars_GO.Length;
		}
		this.carindex--;
		// Offline this is lead + 50 ahead of the player; online it is an absolute z of
		// currentTrafficPosition + 440.
		float distanceValue = this.checkAndGetExtraTrafficDistance (leadDistance, currentTrafficPosition);
		Vector3 newPos = this.checkAndGetNewTrafficPosition (track, this.track_y, distanceValue);
		GameObject trafficCar = this.trafficCars_GO [this.carindex];
		trafficCar.SetActive (true);
		trafficCar.transform.position = newPos;
		trafficCar.GetComponent<Rigidbody> ().rotation = Quaternion.identity;
		// Extra cars always get createNewTrafficFront false, so a chain stops after one extra.
		this.checkAndUpdateExtraTrafficCarProperties (trafficCar, track);
	}

	public virtual void checkAndInstantiateTrafficCarsPrefabs ()
	{
		if (this.gameType == "Offline") {
			for (int i = 0; i < this.trafficCars_Prefabs.Length; i++) {
				this.trafficCars_GO [i] = Instantiate (this.trafficCars_Prefabs [i], Vector3.zero, Quaternion.identity);
				this.trafficCars_GO [i].SetActive (false);
			}
		} else {
			for (int i = 0; i < this.trafficCars_GO.Length; i++) {
				this.trafficCars_GO [i] = Instantiate (this.roadBarrier_Prefabs, Vector3.zero, Quaternion.identity);
				this.trafficCars_GO [i].SetActive (false);
			}
		}
	}

	public virtual void checkAndSetCarInitialIndex ()
	{
		if (this.gameType == "Online") {
			// Online starts at 5, so the first spawn takes slot 4.
			this.carindex = 5;
		} else {
			// Integer overload: the starting index is 0 to 29.
			this.carindex = UnityEngine.Random.Range (0, 30);
		}
	}

	public virtual float checkAndGetNewTrafficDistance (float currentTrafficPos)
	{
		float distanceValue;
		if (this.gameType == "Online") {
			distanceValue = currentTrafficPos + 200;
		} else {
			distanceValue = UnityEngine.Random.Range (100, 300);
		}
		return distanceValue;
	}

	public virtual Vector3 checkAndGetNewTrafficPosition (float track_pos, float track_y, float distance)
	{
		Vector3 newPos;
		if (this.gameType == "Online") {
			newPos.x = track_pos;
			newPos.y = track_y;
			newPos.z = distance;
		} else {
			newPos.x = track_pos;
			newPos.y = track_y;
			newPos.z = distance + CarControl_MyScript.carControl_Instance.playerCar_Transform.position.z;
		}
		return newPos;
	}

	public virtual float checkAndGetExtraTrafficDistance (float leadDistance, float currentTrafficPosition)
	{
		float distanceValue;
		if (this.gameType == "Online") {
			distanceValue = currentTrafficPosition + 440;
		} else {
			distanceValue = leadDistance + 50;
		}
		return distanceValue;
	}

	/// <summary>
	/// Same computation as checkAndGetNewTrafficPosition.
	/// </summary>
	public virtual Vector3 checkAndGetNewExtraTrafficPosition (float track_pos, float track_y, float distance)
	{
		Vector3 newPos;
		if (this.gameType == "Online") {
			newPos.x = track_pos;
			newPos.y = track_y;
			newPos.z = distance;
		} else {
			newPos.x = track_pos;
			newPos.y = track_y;
			newPos.z = distance + CarControl_MyScript.carControl_Instance.playerCar_Transform.position.z;
		}
		return newPos;
	}

	public virtual void checkAndUpdateTrafficCarProperties (GameObject trafficCar, float track_pos, float distance, float currentTrafficPosition)
	{
		if (this.gameType == "Online") {
			RoadBlocker_Script roadScript = trafficCar.GetComponent<RoadBlocker_Script>();
			roadScript.currentTrack_Axis = track_pos;
			// Every online main barrier is flagged and always brings one extra barrier 240 further
			// along.
			roadScript.createNewTrafficFront = true;
			this.createExtraTraffic (distance, track_pos, currentTrafficPosition);
		} else {
			TrafficScript trafficScript = trafficCar.GetComponent<TrafficScript>();
			trafficScript.currentTrack_Axis = track_pos;
			// Example: a player speed of 150 gives a minimum of 45 and a range of 45 to 65; a
			// speed of 80 gives 24, raised to 30, for a range of 30 to 50.
			float minSpeed = CarControl_MyScript.carControl_Instance.currentSpeed * 0.3f;
			if (minSpeed < 30) {
				minSpeed = 30;
			}
			this.carMinSpeed = minSpeed;
			this.carMaxSpeed = minSpeed + 20;
			float trafficSpeed = UnityEngine.Random.Range (this.carMinSpeed, this.carMaxSpeed);
			// Rounds to one decimal, e.g. 47.36 becomes 47.4.
			trafficSpeed = Mathf.Round (trafficSpeed * 10) / 10;
			trafficScript.topSpeed = trafficSpeed;
			// The integer draw is 0 to 9, so there is a one-in-two chance the car flags itself and
			// chains one extra car.
			if (UnityEngine.Random.Range (0, 10) < 5) {
				trafficScript.createNewTrafficFront = false;
			} else {
				trafficScript.createNewTrafficFront = true;
				this.createExtraTraffic (distance, track_pos, currentTrafficPosition);
			}
			// With the default mode 2, lanes 1 and 2 run toward the player, rotated 180° with
			// forward set to back, and lanes 3 and 4 run with the player. After a swap, the
			// oncoming lanes are x 53.89 and 55.55.
			int drivingDir = PlayerPrefs.GetInt ("DriveDirections", 2);
			if (drivingDir == 2) {
				if (track_pos == this.track1_x || track_pos == this.track2_x) {
					trafficScript.carforwarddirection_vector = Vector3.back;
					trafficScript.carreversedirection_vector = Vector3.forward;
					trafficScript.rotation_traffic = Quaternion.Euler (0f, 180f, 0f);
				} else {
					trafficScript.MOVABLE = this.checkAndGetMovable (drivingDir);
					trafficScript.carforwarddirection_vector = Vector3.forward;
					trafficScript.carreversedirection_vector = Vector3.back;
					trafficScript.rotation_traffic = Quaternion.Euler (0f, 0f, 0f);
				}
			} else {
				trafficScript.MOVABLE = this.checkAndGetMovable (drivingDir);
				trafficScript.carforwarddirection_vector = Vector3.forward;
				trafficScript.carreversedirection_vector = Vector3.back;
				trafficScript.rotation_traffic = Quaternion.Euler (0f, 0f, 0f);
			}
			// Called after every field is set, so it sees this spawn's values rather than the
			// object's previous ones.
			trafficScript.updateNewValues ();
		}
	}

	public virtual void checkAndUpdateExtraTrafficCarProperties (GameObject trafficCar, float track_pos)
	{
		if (this.gameType == "Online") {
			RoadBlocker_Script roadScript = trafficCar.GetComponent<RoadBlocker_Script>();
			roadScript.currentTrack_Axis = track_pos;
			roadScript.createNewTrafficFront = false;
		} else {
			TrafficScript trafficScript = trafficCar.GetComponent<TrafficScript>();
			trafficScript.currentTrack_Axis = track_pos;
			// Speed rules are the same as for a main car.
			float minSpeed = CarControl_MyScript.carControl_Instance.currentSpeed * 0.3f;
			if (minSpeed < 30) {
				minSpeed = 30;
			}
			this.carMinSpeed = minSpeed;
			this.carMaxSpeed = minSpeed + 20;
			float trafficSpeed = UnityEngine.Random.Range (this.carMinSpeed, this.carMaxSpeed);
			trafficSpeed = Mathf.Round (trafficSpeed * 10) / 10;
			trafficScript.topSpeed = trafficSpeed;
			// Extra cars never chain further spawns.
			trafficScript.createNewTrafficFront = false;
			int drivingDir = PlayerPrefs.GetInt ("DriveDirections", 2);
			if (drivingDir == 2) {
				if (track_pos == this.track1_x || track_pos == this.track2_x) {
					trafficScript.carforwarddirection_vector = Vector3.back;
					trafficScript.carreversedirection_vector = Vector3.forward;
					trafficScript.rotation_traffic = Quaternion.Euler (0f, 180f, 0f);
				} else {
					trafficScript.MOVABLE = this.checkAndGetMovable (drivingDir);
					trafficScript.carforwarddirection_vector = Vector3.forward;
					trafficScript.carreversedirection_vector = Vector3.back;
					trafficScript.rotation_traffic = Quaternion.Euler (0f, 0f, 0f);
				}
			} else {
				trafficScript.MOVABLE = this.checkAndGetMovable (drivingDir);
				trafficScript.carforwarddirection_vector = Vector3.forward;
				trafficScript.carreversedirection_vector = Vector3.back;
				trafficScript.rotation_traffic = Quaternion.Euler (0f, 0f, 0f);
			}
			trafficScript.updateNewValues ();
		}
	}
}
