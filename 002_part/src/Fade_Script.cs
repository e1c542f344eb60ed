/*
 * Fades this object's material alpha from 1 to 0 over _time seconds, starting once on the first
 * Update.
 */
using UnityEngine;

[System.Serializable]
public class Fade_Script : MonoBehaviour {

	public float _time;
	public bool b;
		
	public void Update () {
		if(!this.b){
			this.b = true;
			StartCoroutine(Fade.use.Alpha(GetComponent<Renderer>().material, 1f, 0f, _time));
		}
	}

}
