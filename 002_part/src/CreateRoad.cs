/*
 * At start, lays nine road segments 10 apart along z, from about -25.46 to about 54.54. Each
 * segment's DestroyRoadOnCarPass component receives a material chosen from the saved Atmosphere
 * value.
 */
using UnityEngine;
using System;

[Serializable]
public class CreateRoad : MonoBehaviour
{
	public float roadlength;
	private Vector3 newpos;
	public GameObject road;
	public Material snowroad_material;
	public Material desertroad_material;
	public Material nightroad_material;
	public Material cementroad_material;
	/// <summary>
	/// Holds the saved "Atmosphere" preference, defaulting to "Day".
	/// </summary>
	public string gameMode;

	public virtual void Start ()
	{
		this.gameMode = PlayerPrefs.GetString ("Atmosphere", "Day");
		this.roadlength = 10;
		this.newpos = new Vector3 (53f, -1.41f, -35.461334f);
		int i = 0;
		while (i < 9) {
			this.createNewRoad ();
			i++;
		}
	}

	public virtual void createNewRoad ()
	{
		this.newpos.z = this.newpos.z + this.roadlength;
		GameObject road_go = Instantiate (this.road, this.newpos, Quaternion.identity);
		// The road prefab must carry DestroyRoadOnCarPass, since its result is used without a
		// check.
		DestroyRoadOnCarPass destroy_road_script = road_go.GetComponent<DestroyRoadOnCarPass>();
		destroy_road_script.roadMaterial = this.getRoadMaterial ();
	}

	/// <summary>
	/// Any value other than Snow, Desert or Day, including Night, gets the night material.
	/// </summary>
	public virtual Material getRoadMaterial ()
	{
		if (this.gameMode == "Snow") {
			return this.snowroad_material;
		} else if (this.gameMode == "Desert") {
			return this.desertroad_material;
		} else if (this.gameMode == "Day") {
			return this.cementroad_material;
		} else {
			return this.nightroad_material;
		}
	}
}
