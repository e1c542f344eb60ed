/*
 * Finds the object tagged "Ramp" when it starts; rotationRate is set to 5 but never read here.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CarControl_CarUpgrade : MonoBehaviour
{
	public GameObject ramp;
	private float rotationRate;
	public CarControl_CarUpgrade ()
	{
		rotationRate = 5f;
		}
	// Use this for initialization
	public virtual void Start ()
	{
		// Overwrites any ramp assigned in the Inspector.
		ramp = GameObject.FindGameObjectWithTag ("Ramp");
	}
	
	public virtual void Update ()
	{
	}
}
