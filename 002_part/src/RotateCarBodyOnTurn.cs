/*
 * Sets the object's absolute world rotation from the given Euler angles.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateCarBodyOnTurn : MonoBehaviour
{
  public virtual void rotateCarBodyOnTurn(Vector3 rotate) => transform.eulerAngles = rotate;
}
