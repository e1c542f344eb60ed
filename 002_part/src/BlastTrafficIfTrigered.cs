/*
 * Blows up any object tagged "Traffic" that enters this trigger, spawns an explosion and adds a
 * power-up blast score.
 */
using UnityEngine;

[System.Serializable]
public class BlastTrafficIfTrigered : MonoBehaviour
{
	public GameObject bombExplosionEffect;
	public virtual void OnTriggerEnter (Collider collider)
	{
		// Objects with other tags are ignored.
		if (collider.tag == "Traffic") {
			blastTrafficCar (collider.gameObject);
		}
	}
	
	public virtual void blastTrafficCar (GameObject traffic_GO)
	{
		var trafficPos = traffic_GO.transform.position;
		// The explosion appears 5 units further along world Z than the car.
		trafficPos.z = trafficPos.z + 5;
		Instantiate (bombExplosionEffect, trafficPos, Quaternion.identity);
		// Assumes each "Traffic" object has a TrafficScript; without one the next line throws.
		TrafficScript trafficScript = traffic_GO.GetComponent<TrafficScript>();
		trafficScript.blastTrafficCar ();
		CarControl_MyScript.carControl_Instance.addPowerUpBlastScore ();
	}
}
