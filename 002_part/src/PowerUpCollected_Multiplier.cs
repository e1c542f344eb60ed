/*
 * Empty component with no behaviour of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class PowerUpCollected_Multiplier : MonoBehaviour
{
  public virtual void Start()
  {
  }

  public virtual void Update()
  {
  }
}
