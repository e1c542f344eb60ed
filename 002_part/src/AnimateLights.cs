/*
 * Pulses both lens flares between about 0.1 and 0.3 brightness and spins them around the world Y
 * axis at 10 degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class AnimateLights : MonoBehaviour
{
	public LensFlare redlight;
	public LensFlare bluelight;
	public float brightness;

	public string brigstate;

	public virtual void Update ()
	{
		// brigstate holds the current direction; brightness steps 0.01 per frame, not per second,
		// and stays unchanged between the bounds if brigstate is neither value.
		if (brightness > 0.3f) { brigstate = "Dec"; } else if (brightness < 0.1f) { brigstate = "Inc"; }
		if (brigstate == "Dec") { brightness -= 0.01f; } else if (brigstate == "Inc") { brightness += 0.01f; }
		redlight.brightness = brightness;
		bluelight.brightness = brightness;
		redlight.gameObject.transform.Rotate (0, 10 * Time.deltaTime, 0, Space.World);
		bluelight.gameObject.transform.Rotate (0, 10 * Time.deltaTime, 0, Space.World);
	}
}
