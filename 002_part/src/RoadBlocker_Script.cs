using System;
using UnityEngine;

[Serializable]
public class RoadBlocker_Script : MonoBehaviour
{
  /// <summary>
  /// The four lane x positions are matched exactly against currentTrack_Axis, so they must equal
  /// the lanes CreateNewTrafficObject assigns to it.
  /// </summary>
  private float track1_x = 50.45f;
  private float track2_x = 52.13f;
  private float track3_x = 53.89f;
  private float track4_x = 55.55f;
  public float currentTrack_Axis;
  public bool createNewTrafficFront;
  public Transform barrierTransform;
  public GameObject leftCorner_sign;
  public GameObject rightCorner_sign;
  public GameObject centerLeft_sign;
  public GameObject centerRight_sign;

  public virtual void Awake() => barrierTransform = gameObject.transform;

  public virtual void Update()
  {
    roadBarrierCheck();
    checkRoadSign();
  }

  public virtual void checkRoadSign()
  {
    if (currentTrack_Axis == track1_x)
    {
      leftCorner_sign.SetActive(true);
      rightCorner_sign.SetActive(false);
      centerLeft_sign.SetActive(false);
      centerRight_sign.SetActive(false);
      return;
    }

    if (currentTrack_Axis == track2_x)
    {
      leftCorner_sign.SetActive(false);
      rightCorner_sign.SetActive(false);
      centerLeft_sign.SetActive(true);
      centerRight_sign.SetActive(false);
      return;
    }

    if (currentTrack_Axis == track3_x)
    {
      leftCorner_sign.SetActive(false);
      rightCorner_sign.SetActive(false);
      centerLeft_sign.SetActive(false);
      centerRight_sign.SetActive(true);
      return;
    }

    // Any value that matches none of the first three lanes shows the right corner sign.
    leftCorner_sign.SetActive(false);
    rightCorner_sign.SetActive(true);
    centerLeft_sign.SetActive(false);
    centerRight_sign.SetActive(false);
  }

  public virtual void roadBarrierCheck()
  {
    // Traffic ahead of the barrier is requested once, when the player comes within 600 units. The
    // flag stops repeats until the barrier is hidden. Barriers are online only: the player's car is
    // the one RandomMatchmaker tags Car.
    var playerCar_Transform = GameObject.FindGameObjectWithTag("Car").transform;
    if ((playerCar_Transform.position.z + 600 > barrierTransform.position.z) && (createNewTrafficFront == false))
    {
      createNewTraffic();
      createNewTrafficFront = true;
    }
    else if (playerCar_Transform.position.z > (barrierTransform.position.z + 600))
      hideTrafficCar();
  }

  public virtual void hideTrafficCar()
  {
    createNewTrafficFront = false;
    gameObject.SetActive(false);
  }

  public virtual void createNewTraffic()
  {
    var createTraffic = GameObject.FindGameObjectWithTag("CreateTraffic");
    var createNewTrafficObject = createTraffic.GetComponent<CreateNewTrafficObject>();
    // The barrier's lane and z position are passed so the new traffic is placed relative to it.
    createNewTrafficObject.createNewTraffic(currentTrack_Axis, gameObject.transform.position.z);
  }

  public virtual void destroyGameObject() => Destroy(gameObject);
}
