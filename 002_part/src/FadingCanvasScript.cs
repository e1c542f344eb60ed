/*
 * Fires the animator triggers FIn or FOut to fade the canvas in or out.
 */
using UnityEngine;

[System.Serializable]
public class FadingCanvasScript : MonoBehaviour {

	public Animator anim;

	public void fadeInCanvas (){
		anim.SetTrigger("FIn");
	}

	public void fadeOutCanvas (){
		anim.SetTrigger("FOut");
	}
}
