/*
 * Each frame keeps the object 480 units ahead of the camera on z, leaving x and y unchanged.
 * Because this runs in Update, it may read the camera's position before or after that frame's
 * camera move.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[System.Serializable]
public class MoveAlongWithCamera : MonoBehaviour {
	
	public GameObject camera_GO;
	
	public MoveAlongWithCamera () {}
	
	public void Update () {
		
		float zvalue = camera_GO.transform.position.z+480;


		Vector3 position = gameObject.transform.position;
		
		position.z =zvalue;
		gameObject.transform.position =position;
		
		
		
		
	}
}
