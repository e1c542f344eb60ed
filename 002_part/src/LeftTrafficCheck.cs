/*
 * Trigger sensor: trafficClear becomes false when an object tagged Traffic, CarBody or Car enters
 * its volume, and true again when one leaves.
 */
using UnityEngine;

[System.Serializable]
public class LeftTrafficCheck : MonoBehaviour {
	
	public bool trafficClear;
	
	public  LeftTrafficCheck(){
		trafficClear = true;
	}
	
	public void Start () {
	
		trafficClear = true;
	}
	
	
	public void OnTriggerEnter (Collider collider) {
		
		
		if(collider.gameObject.tag=="Traffic" || collider.gameObject.tag == "CarBody" || collider.gameObject.tag == "Car"){
			trafficClear = false;
		}
	}
	
	public void OnTriggerExit(Collider collider){
		
		
		
		// One such object leaving sets the flag true even if another one is still inside.
		if(collider.gameObject.tag=="Traffic" || collider.gameObject.tag == "CarBody" || collider.gameObject.tag == "Car")	{
			trafficClear = true;
		}
		
	}
	
}
