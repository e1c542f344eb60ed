/*
 * Each frame reads the car controller's speed, brake, turn-skid, pause and death flags and turns
 * the skid sound and the left and right skid and smoke effects on or off. The sound is a single
 * instance parented to the main camera. It is created only when none exists and sound is enabled,
 * and destroyed when skidding ends.
 */
using UnityEngine;

[System.Serializable]
public partial class SkidMark_MyScript : MonoBehaviour {
	public GameObject R_LeftSmoke ;
	public GameObject R_RightSmoke ;
	public GameObject R_LeftSkid ;
	public GameObject R_RightSkid ;
	
	public GameObject car ;
	public CarControl_MyScript car_script ;
	
	public GameObject camera_obj;
	public GameObject skidSound ;
	
	private GameObject skid_sfx ;
	
	void  Start (){
		car_script = car.GetComponent<CarControl_MyScript>();
		camera_obj = GameObject.FindGameObjectWithTag("MainCamera");
	}
	
	virtual public void  Update (){
		// Braking above speed 50 on a live car takes precedence over turn skids; a left turn skid
		// keeps only right-side effects, and a right turn skid keeps only left-side ones.
		if( car_script.currentSpeed > 50 && car_script.brakeApplied && !car_script.death ){
			checkAndCreateSkidSound();
			checkAndCreateLeftSkidAndSmoke ();
			checkAndCreateRightSkidAndSmoke ();
		} else if(car_script.leftTurnSkid){
			checkAndCreateSkidSound();
			checkAndDestroyLeftSkidAndSmoke ();
			checkAndCreateRightSkidAndSmoke ();
		} else if(car_script.rightTurnSkid){
			checkAndCreateSkidSound();
			checkAndDestroyRightSkidAndSmoke ();
			checkAndCreateLeftSkidAndSmoke ();
		} else if(!car_script.brakeApplied || car_script.gamePaused || car_script.death || car_script.currentSpeed < 50 ){
			checkAndDestroySkidSound();
			checkAndDestroyLeftSkidAndSmoke ();
			checkAndDestroyRightSkidAndSmoke ();
		} else {
			checkAndDestroySkidSound();
			checkAndDestroyLeftSkidAndSmoke ();
			checkAndDestroyRightSkidAndSmoke ();
		}
	}
	
	virtual public void checkAndCreateSkidSound (){
		// The null check prevents a second sound while one exists; with sound off, none is
		// created.
		if ( skid_sfx == null && car_script.gameSound != 0 ) {
			skid_sfx =  Instantiate( skidSound , Vector3.zero , Quaternion.identity);
			skid_sfx.transform.parent =  camera_obj.transform;
			// Zeroing the local position after parenting keeps the sound at the camera.
			skid_sfx.transform.localPosition = Vector3.zero;
		}
	}
	
	virtual public void checkAndDestroySkidSound (){
		if( skid_sfx != null )
			Destroy (skid_sfx) ;
	}
}
