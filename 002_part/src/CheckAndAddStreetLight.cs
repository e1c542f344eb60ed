/*
 * In the "Night" atmosphere, adds two street lights as children of this object; with any other
 * atmosphere, including the default "Day", it adds nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class CheckAndAddStreetLight : MonoBehaviour
{
	public GameObject streetLight;
	
    // Use this for initialization
    void Start()
    {
        string Atmosphere = PlayerPrefs.GetString("Atmosphere", "Day");

		if(Atmosphere == "Night")
		{
			// Each light is rotated 90° about x. After parenting, the local position and unit
			// scale place the two lights at mirrored spots, (7, 4.19, -22.5) and (-7, 4.19, 22.5).
			GameObject lightGO = Instantiate(streetLight,Vector3.zero,Quaternion.Euler(90,0,0));
			lightGO.transform.parent = gameObject.transform;
			lightGO.transform.localScale = Vector3.one;
			lightGO.transform.localPosition = new Vector3(7f,4.19f,-22.5f);
			
			GameObject lightGO2 = Instantiate(streetLight,Vector3.zero,Quaternion.Euler(90,0,0));
			lightGO2.transform.parent = gameObject.transform;
			lightGO2.transform.localScale = Vector3.one;
			lightGO2.transform.localPosition = new Vector3(-7f,4.19f,22.5f);
		}
    }
}
