/*
 * Hitting the left boundary turns the front wheels by an angle that shrinks as speed grows.
 */
using System;
using UnityEngine;

[Serializable]
public class BoundaryScript_Left : MonoBehaviour
{
  public GameObject car;
  public WheelCollider frontLeft_wheel;
  public WheelCollider frontRight_wheel;
  public float lowestSteerAtSpeed = 5f;
  public float lowSteeringAngle = 10f;
  public float highSteeringAngle = 1f;

  public virtual void OnCollisionEnter(Collision collision)
  {
    // Lerp clamps this factor to 1, so at speed 5 or more the angle is 1. At speed 2.5 it is 5.5,
    // then 4.95 after scaling.
    var revertFactor = car.GetComponent<Rigidbody>().velocity.magnitude / lowestSteerAtSpeed;
    var newSteerAngle = Mathf.Lerp(lowSteeringAngle, highSteeringAngle, revertFactor);
    newSteerAngle *= 0.9f;
    frontLeft_wheel.steerAngle = newSteerAngle;
    frontRight_wheel.steerAngle = newSteerAngle;
  }
}
