/*
 * Runs the on-screen accelerator and lays out the nitro gauge. Start places the button and nitro
 * texture by screen height and copies topSpeed, bottomSpeed and maxTorque from the shared car
 * controller, so the 25 set first is replaced by the controller's value. Each frame checkTouches
 * turns touches on the button into a force vector kept in addForce. FixedUpdate applies that
 * vector to the car's Rigidbody on every physics step while the player is alive, so the last force
 * chosen keeps acting until a branch replaces it. getNitroTexture maps a nitro amount to one of
 * the gauge images.
 */
using UnityEngine;

[System.Serializable]

public class TouchButtonRight_Script : MonoBehaviour
{

	public GameObject car;
	public float inputForwardAxis;
	public GameObject nitro_GO;
	public GameObject nitroPercent_GO;

	private float accel_factor;
	private float carSpeed;
	private float topSpeed;
	private float bottomSpeed;
	private float brakefactor;
	public float maxTorque;
	private Rigidbody car_RigidBody;
	private Vector3 addForce;
	private GUIText nitroPercent_Text;
	public Texture[] nitroImages;
	private GUITexture nitroTexture;
	
	// Use this for initialization
	public virtual void  Start ()
	{
		bottomSpeed = 25.0f;
		addForce = Vector3.zero;
		
		car = GameObject.FindGameObjectWithTag("Car");
		car_RigidBody = car.GetComponent<Rigidbody>();
		brakefactor = CarControl_MyScript.carControl_Instance.brakeFactor;
		
		float size = Screen.height/7 ;
		// The button is a square one seventh of the screen high, near the bottom right corner.
		Rect rectCoord = new Rect (Screen.width/2 - 3*size/2  ,-Screen.height/2 + size/4, size, size);
		GetComponent<GUITexture>().pixelInset = rectCoord;
		
		
		nitroTexture = nitro_GO.GetComponent<GUITexture>();
		Rect rectCoord1 = new Rect (Screen.width / 2 - size ,-size, size, size);
		nitroTexture.pixelInset = rectCoord1;
		nitroPercent_Text = nitroPercent_GO.GetComponent<GUIText>();
		nitroPercent_Text.fontSize = (int)(Screen.height*0.03f);
		nitroPercent_Text.text = "100%";
		
		topSpeed = CarControl_MyScript.carControl_Instance.topSpeed;
		bottomSpeed = CarControl_MyScript.carControl_Instance.bottomSpeed;	
		maxTorque = CarControl_MyScript.carControl_Instance.maxTorque;		

	}
	
	//fixed update
	public virtual void  FixedUpdate ()
	{
		if (!CarControl_MyScript.carControl_Instance.death) {
			applyForce ();
		}
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{
		// Touches are read even after death; only FixedUpdate stops applying the force.
		checkTouches ();
	}
	
	public virtual void  applyForce ()
	{
		car_RigidBody.AddForce (addForce);
	}
	
	public virtual void  checkTouches ()
	{
		carSpeed = CarControl_MyScript.carControl_Instance.currentSpeed;
		// As on the brake pedal, a press only counts while the finger is held still on the
		// button. Lifting the finger, or having no touches at all, lets the car slow down.
		if (Input.touches.Length > 0) {
			int i = 0;
			while (i < Input.touchCount) {
				if (GetComponent<GUITexture>().HitTest (Input.GetTouch(i).position)) {
					// Began and Moved phases change nothing, so the force from the previous frame
					// stays in place.
					if (Input.GetTouch(i).phase == TouchPhase.Stationary) {
						addAcceleration ();
					}
					if (Input.GetTouch(i).phase == TouchPhase.Ended) {
						decreaseSpeedSlowly ();
					}
				}
				i++;
			}
		} else {
			decreaseSpeedSlowly ();
		}
	}
	
	
	/// <summary>
	/// Picks one of 21 images in steps of 5. Zero or less gives index 0; any other amount gives its
	/// value divided by 5, rounded down, plus one, capped at 20. For 37 the checks pass up to 35
	/// and fail at 40, returning index 8. nitroImages needs at least 21 entries.
	/// </summary>
	public virtual Texture getNitroTexture (float nitroleft)
	{
		if (nitroleft > 0) {
			if (nitroleft >= 5) {
				if (nitroleft >= 10) {
					if (nitroleft >= 15) {
						if (nitroleft >= 20) {
							if (nitroleft >= 25) {
								if (nitroleft >= 30) {
									if (nitroleft >= 35) {
										if (nitroleft >= 40) {
											if (nitroleft >= 45) {
												if (nitroleft >= 50) {
													if (nitroleft >= 55) {
														if (nitroleft >= 60) {
															if (nitroleft >= 65) {
																if (nitroleft >= 70) {
																	if (nitroleft >= 75) {
																		if (nitroleft >= 80) {
																			if (nitroleft >= 85) {
																				if (nitroleft >= 90) {
																					if (nitroleft >= 95) {
																						return nitroImages [20];
																					} else {
																						return nitroImages [19];
																					}
																				} else {
																					return nitroImages [18];
																				}
																			} else {
																				return nitroImages [17];
																			}
																		} else {
                                                            																return nitroImages [16];
																		}
																	} else {
																		return nitroImages [15];
																	}
																} else {
																	return nitroImages [14];
																}
															} else {
																return nitroImages [13];
															}
														} else {
															return nitroImages [12];
														}
													} else {
														return nitroImages [11];
													}
												} else {
													return nitroImages [10];
												}
											} else {
												return nitroImages [9];
											}
										} else {
											return nitroImages [8];
										}
									} else {
										return nitroImages [7];
									}
								} else {
									return nitroImages [6];
								}
							} else {
								return nitroImages [5];
							}
						} else {
							return nitroImages [4];
						}
					} else {
						return nitroImages [3];
					}
				} else {
					return nitroImages [2];
				}
			} else {
				return nitroImages [1];
			}
		} else {
			return nitroImages [0];
		}
	}
	
	public virtual void  decreaseSpeedSlowly ()
	{
		// The slowing force is set only above the bottom speed plus 2; once set, it stays in
		// addForce until another branch replaces it.
		if (carSpeed > (bottomSpeed + 2)) {
			
			// With maxTorque 3000 this pushes backwards with 1000 on every physics step.
			addForce = Vector3.back * maxTorque / 3;
		}    
	}
	
	public virtual void  applyZeroAccel ()
	{
		
		car_RigidBody.AddForce (Vector3.forward * 0);
	}
	
	public virtual void  applyMinimumSpeed ()
	{
		// One call adds a forward push of ten times the torque for that step only and leaves
		// addForce untouched.
		car_RigidBody.AddForce (Vector3.forward * maxTorque * 10);
	}
	
	public virtual void  addAcceleration ()
	{
		// The push fades from five times the torque at rest to the torque itself at top speed, as
		// the car controller's own acceleration does, and stops at top speed.
		if (carSpeed < topSpeed) {
			// With maxTorque 1000 and speed_factor 0.25, Lerp gives 4000.
			accel_factor = Mathf.Lerp (maxTorque * 5, maxTorque, CarControl_MyScript.carControl_Instance.speed_factor);
			addForce = Vector3.forward * accel_factor;
		} else {
			addForce = Vector3.zero;
		}
	}
}
