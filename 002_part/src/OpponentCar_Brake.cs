/*
 * Relays a trigger to the opponent car: entering sets the brakeCheck_Collison flag on its
 * OpponentCar_MyScript, and leaving clears it, and carControls reads that flag. The oppoCar object
 * must carry that script for Start to find it.
 */
using System;
using UnityEngine;

[Serializable]
public class OpponentCar_Brake : MonoBehaviour
{
    public OpponentCar_MyScript oppoCar_Script;

    public GameObject oppoCar;

    public virtual void Start()
    {
        this.oppoCar_Script = this.oppoCar.GetComponent<OpponentCar_MyScript>();
    }

    public virtual void OnTriggerEnter(Collider collider)
    {
        // Any non-null collider passes the first test, so every object entering the trigger raises
        // the flag.
        if (collider != null || collider.gameObject.tag == "Traffic" || collider.gameObject.tag == "Untagged")
            this.oppoCar_Script.brakeCheck_Collison = true;
    }

    public virtual void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.tag == "Traffic" || collider.gameObject.tag == "Untagged" || collider.gameObject != null)
            this.oppoCar_Script.brakeCheck_Collison = false;
    }
} // class
