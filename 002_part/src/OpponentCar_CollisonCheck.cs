/*
 * Relays a trigger to the CarControl_OppoScript on the object tagged OpponentCar. While something
 * is inside the trigger that car brakes and stops accelerating, and on exit acceleration resumes.
 */
using System;
using UnityEngine;

[Serializable]
public class OpponentCar_CollisonCheck : MonoBehaviour
{
    public CarControl_OppoScript oppoCar_Scrip;

    public virtual void Start()
    {
        // If several objects carry the OpponentCar tag, FindGameObjectWithTag returns just one of
        // them, and only that car is controlled.
        GameObject oppoCar = GameObject.FindGameObjectWithTag("OpponentCar");

        this.oppoCar_Scrip = oppoCar.GetComponent<CarControl_OppoScript>();
    }

    public virtual void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject != null || collider.gameObject.tag == "Traffic" || collider.gameObject.tag == "Untagged")
        {
            // Both flags change together, so this relay never asks for brake and acceleration at
            // the same time.
            oppoCar_Scrip.brakeApplied = true;
            oppoCar_Scrip.accelerationPressed = false;
        }
    }

    public virtual void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject != null || collider.gameObject.tag == "Traffic" || collider.gameObject.tag == "Untagged")
        {
            oppoCar_Scrip.brakeApplied = false;
            oppoCar_Scrip.accelerationPressed = true;
        }
    }
} // class
