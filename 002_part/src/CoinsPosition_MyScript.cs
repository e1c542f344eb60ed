/*
 * Spins a coin at 60° per second around y and recycles it ahead of the car: once it falls more
 * than 15 units behind the car's z, it jumps 300 units forward.
 */
using UnityEngine;
using System;

[Serializable]
public class CoinsPosition_MyScript : MonoBehaviour
{
	public GameObject car;
    
	 public void Update()
     {
         transform.Rotate(0, 60 * Time.deltaTime, 0);

         // Example: with the car at z 100, a coin at z 84 is below 85, so it moves to z 384.
         if (!(transform.position.z >= car.transform.position.z - 15))
             this.updateCoinPosition();
     }

     public void updateCoinPosition()
     {
         float newPosition = transform.position.z + 300;
         transform.position = new Vector3(transform.position.x,transform.position.y,newPosition);
     }
	
    
}
