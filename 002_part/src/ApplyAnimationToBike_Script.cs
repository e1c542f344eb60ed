/*
 * Picks the bike's default animation clip on wake and shows the brake lights while the car
 * controller reports braking.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ApplyAnimationToBike_Script : MonoBehaviour
{
	public Animation referenceToAnimation;
	public AnimationClip[] clips;
	public Animator animator;

	public GameObject brakeLights_GO;

	public virtual void Awake ()
	{
		// Needs at least three clips assigned, or this throws.
		referenceToAnimation.clip = clips [2];
	}

	public virtual void Update ()
	{
		// Runs every frame, so the lights follow brakeApplied within one frame.
		if (CarControl_MyScript.carControl_Instance.brakeApplied) {
			brakeLights_GO.SetActive (true);
		} else {
			brakeLights_GO.SetActive (false);
		}
	}
}
