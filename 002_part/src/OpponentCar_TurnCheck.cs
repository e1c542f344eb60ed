/*
 * Relays a trigger to the opponent car: it raises turnCheck_Collison while something is inside and
 * clears it on exit. carControls uses that flag to back off and request a lane change.
 */
using System;
using UnityEngine;

[Serializable]
public class OpponentCar_TurnCheck : MonoBehaviour
{
    public OpponentCar_MyScript oppoCar_Script;

    public GameObject oppoCar;

    public virtual void Start()
    {
        this.oppoCar_Script = this.oppoCar.GetComponent<OpponentCar_MyScript>();
    }

    public virtual void OnTriggerEnter(Collider collider)
    {
        // Any non-null collider passes the first test, so every object entering the trigger sets
        // the flag.
        if (collider != null || collider.gameObject.tag == "Traffic" || collider.gameObject.tag == "Untagged")
            this.oppoCar_Script.turnCheck_Collison = true;
    }

    public virtual void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.tag == "Traffic" || collider.gameObject.tag == "Untagged" || collider.gameObject != null)
            this.oppoCar_Script.turnCheck_Collison = false;
    }
} // class
