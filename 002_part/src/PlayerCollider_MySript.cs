/*
 * Restarts the current level when the player hits traffic or any of the listed obstacles.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerCollider_MySript : MonoBehaviour
{
  public virtual void OnCollisionEnter(Collision theCollision)
  {
    // Traffic is matched by tag, while every other obstacle is matched by exact object name.
    if ((theCollision.gameObject.tag == "Traffic") || (theCollision.gameObject.name == "leftBorder") || (theCollision.gameObject.name == "rightBorder") || (theCollision.gameObject.name == "Border_Rods") || (theCollision.gameObject.name == "Center_Rods") || (theCollision.gameObject.name == "Tree") || (theCollision.gameObject.name == "RoadBlock") || (theCollision.gameObject.name == "Tier_Set2") || (theCollision.gameObject.name == "Tier_Set1"))
      Application.LoadLevel(Application.loadedLevel);
  }
}
