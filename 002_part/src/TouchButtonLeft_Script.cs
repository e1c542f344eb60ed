/*
 * Drives the on-screen brake button. Each frame it reads touches on its own GUITexture and, while
 * a finger rests on it above the bottom speed, sets the shared controller's brakeApplied flag and
 * picks a drag value. FixedUpdate writes that value into the car's Rigidbody.drag on every physics
 * step, so the drag chosen in Update is the one physics uses. Start has to run first, since it
 * finds the tagged car and copies brakeFactor from the controller instance.
 */
using UnityEngine;

[System.Serializable]

public class TouchButtonLeft_Script : MonoBehaviour
{

	public GameObject car;
	private float carSpeed;
	private float bottomSpeed;
	private float brakeFactor;
	private float minBrake;
	private float maxBrake;
	public GameObject arrows_GO;
	private float brak_factor;
	private Rigidbody car_RigidBody;
	private float addDragValue;
	
	// Use this for initialization
	public virtual void  Start ()
	{
		bottomSpeed = 25;
		car = GameObject.FindGameObjectWithTag ("Car");
		car_RigidBody = car.GetComponent<Rigidbody>();
		                
		brakeFactor = CarControl_MyScript.carControl_Instance.brakeFactor;
		minBrake = brakeFactor / 25;
		maxBrake = brakeFactor / 3;

		// The button is a square one seventh of the screen high, placed near the bottom left for
		// tilt control or left of the accelerator for button control; any other ControlType leaves
		// an empty rect.
		float size = Screen.height/7 ;
		Rect rectCoord = new Rect ();
		if(PlayerPrefs.GetString ("ControlType","TILT") == "TILT")
			rectCoord = new Rect (-Screen.width/2 + size/2, -Screen.height/2 + size/4, size, size);
		else if(PlayerPrefs.GetString ("ControlType","TILT") == "BUTTONS")
		{
			rectCoord = new Rect (Screen.width/2-3*size, -Screen.height/2 + size/4, size, size);
			arrows_GO.SetActive(true);
		}
		GetComponent<GUITexture>().pixelInset = rectCoord;
		
	}
	
	
	//fixed update
	public virtual void  FixedUpdate ()
	{
		addReverseForce();
	}
	
	public virtual void  addReverseForce ()
	{
		car_RigidBody.drag = addDragValue;
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{
		if (!CarControl_MyScript.carControl_Instance.death ) {
			checkCondition ();
		}
	
	}
	
	public virtual void  checkCondition ()
	{
		carSpeed = CarControl_MyScript.carControl_Instance.currentSpeed;
		// At or below 25 the brake is released every frame, whatever the touches.
		if (carSpeed > bottomSpeed) {
			checkBrakeApplied ();
		} else {
			noBrakesApplied ();
		}
		
	}
	
	public virtual void  noBrakesApplied ()
	{
		CarControl_MyScript.carControl_Instance.brakeApplied = false;
		addDragValue = 0.01f;
	}
	
	public virtual void  checkSpeedAndApplyBrake ()
	{
		carSpeed = CarControl_MyScript.carControl_Instance.currentSpeed;
		if (carSpeed > bottomSpeed && CarControl_MyScript.carControl_Instance.gamePaused == false) {
			CarControl_MyScript.carControl_Instance.brakeApplied = true;
			// Braking drag falls from brakeFactor at rest to half of it at top speed; with
			// brakeFactor 4 and speed_factor 0.5, Lerp gives 3.
			addDragValue = Mathf.Lerp (brakeFactor, brakeFactor / 2, CarControl_MyScript.carControl_Instance.speed_factor);
		} else {
			CarControl_MyScript.carControl_Instance.brakeApplied = false;
			addDragValue = 0.01f;
		}
	}
	
	public virtual void  checkBrakeApplied ()
	{
		if (Input.touches.Length > 0) {
			int i = 0;
			while (i < Input.touchCount) {
				// Touches in other phases, such as Moved, leave last frame's drag in place; with
				// several touches on the button, the last one checked wins.
				if (GetComponent<GUITexture>().HitTest (Input.GetTouch(i).position)) {
					if (Input.GetTouch(i).phase == TouchPhase.Stationary) {
						checkSpeedAndApplyBrake ();
					}
					if (Input.GetTouch(i).phase == TouchPhase.Ended) {
						CarControl_MyScript.carControl_Instance.brakeApplied = false;
						addDragValue = 0.01f;
					}
				}
				i++;
			}
		} else {
			CarControl_MyScript.carControl_Instance.brakeApplied = false;
			addDragValue = 0.01f;
		}
	}

}
