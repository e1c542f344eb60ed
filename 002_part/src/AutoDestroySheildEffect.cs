/*
 * Removes its own game object seven seconds after it starts.
 */
using System;
using UnityEngine;

[System.Serializable]
public class AutoDestroySheildEffect : MonoBehaviour
{
	// Use this for initialization
	public virtual void Start ()
	{
		// Invoke calls the method by name, so renaming destroyGameObject breaks this timer.
		Invoke ("destroyGameObject", 7f);
	}
	
	public virtual void destroyGameObject ()
	{
		Destroy (this.gameObject);
	}
}
