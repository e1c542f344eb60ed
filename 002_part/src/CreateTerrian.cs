/*
 * At start, places three ground pieces 0.5 apart along z from a fixed origin. createNewTerrian
 * places grass, except on calls where the shared counter reaches a multiple of ten, when it lays
 * three water pieces instead. A water call advances z by 1.5 in total, while a grass call advances
 * it by 0.5.
 */
using UnityEngine;
using System;

[Serializable]
public class CreateTerrian : MonoBehaviour
{
	public float borderlength;
	public Vector3 newpos;
	public GameObject terrian;
	public GameObject terrian_grass;
	public GameObject water;
	public int terrians_count;

	public virtual void Start ()
	{
		this.terrians_count = 1;
		this.borderlength = 0.5f;
		this.newpos = new Vector3 (52.28833f, 0f, -4.755f);
		int i = 0;
		while (i < 3) {
			this.createNewTerrian ();
			i++;
		}
	}

	public virtual void createNewTerrian ()
	{
		// The counter starts at 1, so the first water appears on the ninth call (count 10) and
		// then on every tenth call after it.
		this.terrians_count++;
		if (this.terrians_count % 10 == 0) {
			Instantiate (this.water, this.newpos, Quaternion.identity);
			this.newpos.z = this.newpos.z + this.borderlength;
			Instantiate (this.water, this.newpos, Quaternion.identity);
			this.newpos.z = this.newpos.z + this.borderlength;
			Instantiate (this.water, this.newpos, Quaternion.identity);
		} else {
			Instantiate (this.terrian_grass, this.newpos, Quaternion.identity);
		}
		// The final advance sets where the next piece starts.
		this.newpos.z = this.newpos.z + this.borderlength;
	}
}
