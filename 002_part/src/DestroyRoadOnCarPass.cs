/*
 * Works in two phases: the road stays unrendered until the camera is within 90 units behind it,
 * then the renderer is turned on with roadMaterial. From then on, each time the camera is more
 * than 5 units past it, the tile jumps 90 units forward.
 */
using UnityEngine;

[System.Serializable]
public class DestroyRoadOnCarPass : MonoBehaviour
{
	public GameObject camera_obj;
	public GameObject createRoad;
	public Material roadMaterial;
	public bool materialAdded;

	public Material cementroad_material;
	public Material desertroad_material;
	public Material snowroad_material;

	public virtual void Start()
	{
		materialAdded = false;
		camera_obj = GameObject.FindGameObjectWithTag("MainCamera");
		createRoad = GameObject.FindGameObjectWithTag("CreateRoad");
	}

	public virtual void Update()
	{
		if(materialAdded)
			checkCarPassedOrNot();
		else
			checkCarCameNearOrNot();
	}

	public virtual void checkCarCameNearOrNot()
	{
		if (camera_obj.transform.position.z + 90 > (transform.position.z))
		{
			materialAdded = true;
			gameObject.GetComponent<Renderer>().enabled = true;
			GetComponent<Renderer>(). sharedMaterial = roadMaterial;
		}
	}

	public virtual void checkCarPassedOrNot()
	{
		if (camera_obj.transform.position.z > (transform.position.z + 5))
		{
			Vector3 position = transform.position;
			// With the road at z 0, it jumps to 90 once the camera passes z 5, the same 90-unit
			// step used for segments.
			position.z = transform.position.z + 90;
			transform.position = position;
		}
	}
}
