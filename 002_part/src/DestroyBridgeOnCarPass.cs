/*
 * Hides this bridge piece once the main camera is more than 40 units past it on z, so that
 * CreateTerrian_MyScript can place and reactivate it again.
 */
using UnityEngine;

[System.Serializable]
public class DestroyBridgeOnCarPass : MonoBehaviour
{
	public GameObject camera_obj;
	public CreateTerrian_MyScript terrian_script;

	public virtual void Start()
	{
		camera_obj = GameObject.FindGameObjectWithTag("MainCamera");

		terrian_script = GameObject.FindGameObjectWithTag("CreateTerrian").GetComponent<CreateTerrian_MyScript>();
	}

	public virtual void Update()
	{
		if (camera_obj.transform.position.z > (transform.position.z + 40))
		{
			gameObject.SetActive(false);
		}
	}
}
