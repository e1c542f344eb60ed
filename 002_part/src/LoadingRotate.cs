/*
 * Spins the object about its Y axis at 60 degrees per second, independent of frame rate.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[System.Serializable]
public class LoadingRotate : MonoBehaviour{

	public LoadingRotate(){}

	public void Update()
	{
		transform.Rotate(0, 60*Time.deltaTime, 0);
	}
}
