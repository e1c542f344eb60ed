/*
 * Acts as the front trigger of a traffic car. It records in collisiondetected and oppositeCarSpeed
 * whether something is ahead and how fast it moves, and clears both on exit.
 */
using System;
using UnityEngine;

[Serializable]
public class TrafficCar_Brake : MonoBehaviour
{
    public bool collisiondetected;
    public Vector3 oppositeCarSpeed;
    public GameObject car_body;
    public TrafficScript trafficScript;
    public virtual void Start()
    {
        trafficScript = car_body.GetComponent<TrafficScript>();
    }
    public virtual void OnTriggerEnter(Collider collider)
    {
        // A CarBody counts only when this car drives forward, and it gets Vector3.one instead of a
        // measured velocity.
        if (((collider.gameObject.tag == "CarBody") && trafficScript.carforwarddirection_vector == Vector3.forward))
        {
            collisiondetected = true;
            oppositeCarSpeed = Vector3.one;
        }
        else if (((collider.gameObject.tag == "Traffic") || collider.gameObject.tag == "TheifCar"))
        {
            // Traffic and thief cars report their rigidbody velocity, which needs a Rigidbody on
            // the hit object.
            collisiondetected = true;
            getCollisionCarSpeed(collider.gameObject.transform.gameObject);
        }
    }
    public virtual void OnTriggerExit(Collider collider)
    {
        // Any exiting collider clears both values.
        collisiondetected = false;
        oppositeCarSpeed = Vector3.zero;
    }
    public virtual void getCollisionCarSpeed(GameObject coll_traff)
    {
        oppositeCarSpeed = coll_traff.GetComponent<Rigidbody>().velocity;
    }
    public virtual void Main()
    {
    }
}
