/*
 * Restarts a run on spawn: it releases and resets the player car, creates the first traffic cars,
 * then removes itself after two seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class ReCreateGameObjects_ExtraLife : MonoBehaviour
{
  public virtual void Start()
  {
    var playerCar = GameObject.FindGameObjectWithTag("Car");
    var carControl_Script = playerCar.GetComponent<CarControl_MyScript>();
    carControl_Script.releaseCar();
    carControl_Script.resetGame();
    var createTraffic = GameObject.FindGameObjectWithTag("CreateTraffic");
    var createNewTrafficObject = createTraffic.GetComponent<CreateNewTrafficObject>();
    createNewTrafficObject.createFirstTrafficCars();
    Destroy(gameObject, 2f);
  }
}
