// Stands in for the community "Fade" script that Fade_Script calls: a scene object whose Awake
// makes it Fade.use, and Alpha, a coroutine that moves a material's colour alpha from one value
// to another over the given seconds of game time.
using System.Collections;
using UnityEngine;

public class Fade : MonoBehaviour
{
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
