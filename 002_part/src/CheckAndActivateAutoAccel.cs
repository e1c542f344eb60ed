/*
 * Chooses the driving controls from the "AccelerationType" preference. The exact value "Manual",
 * which is also the default, shows the brake and accelerator pedals and hides the auto-accelerate
 * control; any other value does the reverse.
 */
using UnityEngine;
using System;

[Serializable]
public class CheckAndActivateAutoAccel : MonoBehaviour
{
	public GameObject autoAccel;
	public GameObject brakePedal;
	public GameObject accelPedal;
	
    // Use this for initialization
    void Start()
    {
		if(PlayerPrefs.GetString("AccelerationType","Manual") == "Manual")
		{
			brakePedal.SetActive(true);
			accelPedal.SetActive(true);
			autoAccel.SetActive(false);
		}
		else
		{
			brakePedal.SetActive(false);
			accelPedal.SetActive(false);
			autoAccel.SetActive(true);
		}
    }
}
