/*
 * Pulses both lens flares between about 0.05 and 0.15 brightness and spins them around the world Y
 * axis at 10 degrees per second.
 */
using System;
using UnityEngine;

[System.Serializable]
public class AnimateLights_Bike : MonoBehaviour
{
	public LensFlare redlight;
	public LensFlare bluelight;
	public float brightness;

	public string brigstate;

	public virtual void Update ()
	{
		// For example, rising from 0.12 with "Inc", brightness reaches about 0.16, passes 0.15 and
		// flips to "Dec", then falls until it drops below 0.05.
		if (brightness > 0.15f) { brigstate = "Dec"; } else if (brightness < 0.05f) { brigstate = "Inc"; }
		if (brigstate == "Dec") { brightness -= 0.01f; } else if (brigstate == "Inc") { brightness += 0.01f; }
		redlight.brightness = brightness;
		bluelight.brightness = brightness;
		redlight.gameObject.transform.Rotate (0, 10 * Time.deltaTime, 0, Space.World);
		bluelight.gameObject.transform.Rotate (0, 10 * Time.deltaTime, 0, Space.World);
	}
}
