/*
 * Flags whether this trigger volume is free of colliders tagged Traffic, TheifCar or CarBody.
 */
using UnityEngine;

[System.Serializable]
public class FrontClearCheck : MonoBehaviour {

	public bool frontClear;

	public FrontClearCheck(){
		frontClear = true;
	}
	
	public void OnTriggerEnter ( Collider collider )
	{
		if(collider.gameObject.tag == "Traffic" || collider.gameObject.tag == "TheifCar" || collider.gameObject.tag == "CarBody")
			frontClear = false;
	}
	
	public void OnTriggerExit ( Collider collider )
	{
		// Any exit marks it clear, even if another blocking collider is still inside.
		frontClear = true;
	}
}
