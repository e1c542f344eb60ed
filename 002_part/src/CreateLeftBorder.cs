/*
 * Places twenty copies of the left border prefab at start. z is advanced by 0.1 before each copy,
 * so the first sits at about -5.0249 and the last at about -3.1249.
 */
using UnityEngine;
using System;

[Serializable]
public class CreateLeftBorder : MonoBehaviour
{
	public float borderlength;
	public Vector3 newpos;
	public GameObject leftBorder;

	public virtual void Start ()
	{
		this.borderlength = 0.1f;
		this.newpos = new Vector3 (52.24104f, -0.1545969f, -5.124851f);
		int i = 0;
		while (i < 20) {
			this.createNewLeftBorder ();
			i++;
		}
	}

	public virtual void createNewLeftBorder ()
	{
		this.newpos.z = this.newpos.z + this.borderlength;
		Instantiate (this.leftBorder, this.newpos, Quaternion.Euler (0f, 0f, 0f));
	}
}
