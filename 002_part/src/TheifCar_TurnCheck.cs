/*
 * Relays a trigger to the thief car: entering the trigger sets TheifCar_Script.turnCheck_Collison
 * and leaving it clears the flag. carControls then pushes the car backward and raises its
 * indicator, unless a higher-priority rule applies first.
 */
using System;
using UnityEngine;

[Serializable]
public class TheifCar_TurnCheck : MonoBehaviour
{
    public TheifCar_Script theifCar_Script;
    public GameObject theifCar;
    public virtual void Start()
    {
        // The script is looked up once from theifCar, so theifCar must be assigned before Start
        // runs.
        theifCar_Script = theifCar.GetComponent<TheifCar_Script>();
    }
    public virtual void OnTriggerEnter(Collider collider)
    {
        if (collider != null || collider.gameObject.tag == "Traffic" || collider.gameObject.tag == "Untagged")
            theifCar_Script.turnCheck_Collison = true;
    }
    public virtual void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.tag == "Traffic" || collider.gameObject.tag == "Untagged" || collider.gameObject != null)
            theifCar_Script.turnCheck_Collison = false;
    }
    public virtual void Main()
    {
    }
}
