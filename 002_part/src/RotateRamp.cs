/*
 * Spins the ramp 5 degrees per second around world Y.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateRamp : MonoBehaviour
{
  public virtual void Update() => transform.Rotate(0, 5 * Time.deltaTime, 0, Space.World);
}
