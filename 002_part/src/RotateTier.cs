/*
 * Spins tyres at 2400 degrees per second around local X, but only when LoadLevel read at Awake is
 * PlayGame or PlayGame_Online.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateTier : MonoBehaviour
{
  public bool rotateTiers;

  public virtual void Awake()
  {
    if ((PlayerPrefs.GetString("LoadLevel", "HomeScreen") == "PlayGame") || (PlayerPrefs.GetString("LoadLevel", "HomeScreen") == "PlayGame_Online"))
      rotateTiers = true;
  }

  public virtual void Update()
  {
    if (rotateTiers)
      transform.Rotate(2400 * Time.deltaTime, 0, 0);
  }
}
