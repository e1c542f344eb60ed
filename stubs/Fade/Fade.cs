// Stands in for the community "Fade" script that Fade_Script calls: a component put on a scene
// object, reached through Fade.use, whose Alpha coroutine moves a material's colour alpha from one
// value to another over the given seconds of game time.
using System.Collections;
using UnityEngine;

public class Fade : MonoBehaviour
{
	// The live instance in the scene.
	public static Fade use;

	void Awake()
	{
		use = this;
	}

	public IEnumerator Alpha(Material material, float start, float end, float timer)
	{
		float t = 0;
		while (t < 1)
		{
			t = timer > 0 ? Mathf.Min(1, t + Time.deltaTime / timer) : 1;
			Color color = material.color;
			color.a = Mathf.Lerp(start, end, t);
			material.color = color;
			yield return null;
		}
	}
}
