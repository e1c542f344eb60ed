/*
 * Sizes the HUD images and nitro readout to the screen at start, then copies the car controller's
 * speed each physics step while the car is alive. Start reads top speed, torque and brake factor
 * from the shared CarControl_MyScript instance, so that instance must exist first. getNitroTexture
 * maps a nitro amount to one of 21 gauge images.
 */
using System;
using UnityEngine;

[System.Serializable]
public class AutoAcceleraton_Script : MonoBehaviour
{
	public GameObject car;
	
	/// <summary>
	/// Last speed read from the controller; FixedUpdate stops refreshing it once the car dies.
	/// </summary>
	private float carSpeed;
	private float bottomSpeed;
	private float brakeFactor;
	private float minBrake;
	private float maxBrake;
	private int maxTorque;
	
	private Rigidbody car_RigidBody;
	private int topSpeed;


	private GUIText nitroPercent_Text;
	public GameObject nitro_GO;
	public GameObject nitroPercent_GO;
	public Texture[] nitroImages;
	
	private GUITexture nitroTexture;
	public AutoAcceleraton_Script ()//Constructor
	{
		bottomSpeed = 25;
		}
	
	public virtual void Start ()
	{
		// The cast truncates, so a top speed of 120.9 becomes 120.
		topSpeed = ((int)(CarControl_MyScript.carControl_Instance.topSpeed));
		// Takes the single object tagged "Car"; if none exists, the next line throws.
		car = GameObject.FindGameObjectWithTag ("Car");
		car_RigidBody = car.GetComponent < Rigidbody > ();

		brakeFactor = CarControl_MyScript.carControl_Instance.brakeFactor;
		maxTorque = ((int)(CarControl_MyScript.carControl_Instance.maxTorque));
		// With a brakeFactor of 30, minBrake is 1 and maxBrake is 10.
		minBrake = brakeFactor / 30;
		maxBrake = brakeFactor / 3;


		var image = this.GetComponent<GUITexture> ();
		// On 1920x1080 this gives Rect(-960, -756, 1920, 540): full screen width, half its height,
		// centred horizontally and reaching down to 0.7 screen height below the anchor.
		Rect imgSize = new Rect ((-Screen.width / 2), (-Screen.height * 0.7f), (Screen.width), (Screen.height / 2));
		image.pixelInset = imgSize;
	
		// Integer division: 1080 / 7 gives 154.
		var nitroImgSize = Screen.height / 7;
		nitroTexture = nitro_GO.GetComponent<GUITexture> ();
		// On 1920x1080 this gives Rect(806, -154, 154, 154), a square whose right edge sits at
		// half the screen width.
		Rect nitroSize = new Rect ((Screen.width / 2 - nitroImgSize), (-nitroImgSize), (nitroImgSize), (nitroImgSize));
		nitroTexture.pixelInset = nitroSize;
		
		nitroPercent_Text = nitroPercent_GO.GetComponent<GUIText> ();
		nitroPercent_Text.fontSize = (int)(Screen.height * 0.03f);
		nitroPercent_Text.text = "100%";
	}
	
	public virtual void FixedUpdate ()
	{
		// After death, carSpeed keeps its last value.
		if (!CarControl_MyScript.carControl_Instance.death) {	
			carSpeed = CarControl_MyScript.carControl_Instance.currentSpeed;
		}
	}
	
	/// <summary>
	/// Returns image index floor(nitroleft / 5) + 1 for amounts above 0, capped at 20 from 95 up,
	/// and index 0 for zero or negative. For example, 37 passes 35 but not 40, so it gets index 8.
	/// The array needs 21 entries to cover every branch.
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
	
	public virtual void checkCondition ()
	{
		// Unlike FixedUpdate, this reads the speed even after death.
		carSpeed = CarControl_MyScript.carControl_Instance.currentSpeed;
	}
	
	public virtual void noBrakesApplied ()
	{
	}
	
	public virtual void checkSpeedAndApplyBrake ()
	{
	}
	
	public virtual void applyTurboAcceleration ()
	{
	}
	
	public virtual void applyAcceleration ()
	{
	}
}
