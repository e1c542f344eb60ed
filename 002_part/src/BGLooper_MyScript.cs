/*
 * Keeps this trigger 30 units behind the car on z every frame and moves scenery it touches
 * forward, so the road repeats endlessly.
 */
using System;
using UnityEngine;

[Serializable]
public class BGLooper_MyScript : MonoBehaviour
{
  public GameObject car;
  private float objectSize = 10f;
  private int numOfObjects = 20;

  public virtual void Start() {}

  public virtual void Update()
  {
    var newPosition = car.transform.position.z - 30;
    var transformPosition = transform.position;
    transformPosition.z = newPosition;
    transform.position = transformPosition;
  }

  public virtual void OnTriggerEnter(Collider other)
  {
    if (other.tag.Equals("Repeat"))
    {
      // Repeat objects jump objectSize * numOfObjects = 10 * 20 = 200 units ahead, e.g. z 40
      // becomes z 240; Repeat_Static objects move only 100.
      var rz = other.transform.position.z;
      var otherPosition = other.transform.position;
      otherPosition.z = rz + (objectSize * numOfObjects);
      other.transform.position = otherPosition;
    }
    else if (other.tag.Equals("Repeat_Static"))
    {
      var rz = other.transform.position.z;
      var otherPosition = other.transform.position;
      otherPosition.z = rz + 100;
      other.transform.position = otherPosition;
    }
  }
}
