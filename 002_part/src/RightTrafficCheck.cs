/*
 * Flags whether the right-hand space is clear of traffic, other car bodies or the car itself.
 */
using System;
using UnityEngine;

[Serializable]
public class RightTrafficCheck : MonoBehaviour
{
  public bool trafficClear = true;

  public virtual void Start() => trafficClear = true;

  public virtual void OnTriggerEnter(Collider collider)
  {
    if ((collider.gameObject.tag == "Traffic") || (collider.gameObject.tag == "CarBody") || (collider.gameObject.tag == "Car"))
    {
      trafficClear = false;
    }
  }
  
  public virtual void OnTriggerExit(Collider collider)
  {
    // The flag follows the last enter or exit, not a count: any single exit sets it true.
    if ((collider.gameObject.tag == "Traffic") || (collider.gameObject.tag == "CarBody") || (collider.gameObject.tag == "Car"))
    {
      trafficClear = true;
    }
  }
}
