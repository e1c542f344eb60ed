/*
 * Runs after every Update and pins the object's z 215 units behind the camera, keeping its x and
 * y.
 */
using UnityEngine;

[System.Serializable]
public class MoveAlongCameraBack : MonoBehaviour {
	
	public GameObject camera_GO;
	
	public MoveAlongCameraBack () {}
	
	public void LateUpdate () {
		
		float zvalue = camera_GO.transform.position.z-215;
		
		Vector3 position = gameObject.transform.position;
		position.z =zvalue;
		gameObject.transform.position =position;
		
		
	}
}
