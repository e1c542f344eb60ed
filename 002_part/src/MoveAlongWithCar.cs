/*
 * Moves a Rigidbody along with the player car by copying the car's velocity every frame. The car
 * is found by its "Car" tag, and the lookup is retried each frame until a car exists.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[System.Serializable]
public class MoveAlongWithCar : MonoBehaviour {
	
	public GameObject car_GO;
	public CarControl_MyScript car_scriipt;
	
	public MoveAlongWithCar () {}
	
	public void Start ()	{
		
		findPlayerCarGameObject();
	}
	
	public void findPlayerCarGameObject ()	{
		car_GO = GameObject.FindGameObjectWithTag("Car");
		
		if(car_GO !=null)
			
		car_scriipt = car_GO.GetComponent<CarControl_MyScript>();
	}

	public void Update() {

		if(car_GO == null)
			findPlayerCarGameObject();
		else	{
			
			// Both objects must have a Rigidbody; only velocity is copied, so any starting offset
			// between them is kept.
			GetComponent<Rigidbody>().velocity = car_GO.GetComponent<Rigidbody>().velocity;
		}
		
		
		
	}
}
