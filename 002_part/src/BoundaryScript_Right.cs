/*
 * Hitting the right boundary turns the front wheels the opposite way to the left boundary.
 */
using System;
using UnityEngine;

[Serializable]
public class BoundaryScript_Right : MonoBehaviour
{
  public GameObject car;
  public WheelCollider frontLeft_wheel;
  public WheelCollider frontRight_wheel;
  public float lowestSteerAtSpeed = 5f;
  public float lowSteeringAngle = 10f;
  public float highSteeringAngle = 1f;

  public virtual void OnCollisionEnter(Collision collision)
  {
    // Lerp clamps the speed factor to 1, so the result runs from -19 when stopped to -1.9 at speed
    // 5 or above.
    var revertFactor = car.GetComponent<Rigidbody>().velocity.magnitude / lowestSteerAtSpeed;
    var newSteerAngle = Mathf.Lerp(lowSteeringAngle, highSteeringAngle, revertFactor);
    newSteerAngle *= -1.9f;
    frontLeft_wheel.steerAngle = newSteerAngle;
    frontRight_wheel.steerAngle = newSteerAngle;
  }
}
