/*
 * Places twenty right-border copies turned 180° about y. z is advanced by 0.1 before each copy, so
 * the copies run from about -5.5144 to about -3.6144.
 */
using UnityEngine;
using System;

[Serializable]
public class CreateRightBorder : MonoBehaviour
{
	public float borderlength;
	public Vector3 newpos;
	public GameObject rightBorder;

	public virtual void Start ()
	{
		this.borderlength = 0.1f;
		this.newpos = new Vector3 (52.32747f, -0.1545969f, -5.614376f);
		int i = 0;
		while (i < 20) {
			this.createNewRightBorder ();
			i++;
		}
	}

	public virtual void createNewRightBorder ()
	{
		this.newpos.z = this.newpos.z + this.borderlength;
		Instantiate (this.rightBorder, this.newpos, Quaternion.Euler (0f, 180f, 0f));
	}
}
