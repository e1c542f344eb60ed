/*
 * Recycles a track segment: once the main camera is more than 60 units past it on z, it asks
 * CreateTerrian_MyScript to place the next segment and then deactivates itself so that the pool
 * can reuse it. Junction objects also set their two traffic cars' z lanes from OppositeTraffic and
 * hide the cars' shadows in Snow or Night.
 */
using UnityEngine;

[System.Serializable]
public class DestroyTerrianOnCarPass : MonoBehaviour
{
	public GameObject camera_obj;
	public CreateTerrian_MyScript terrian_script;
	public GameObject trafficCar1;
	public GameObject trafficCar2;
	public GameObject trafficCar1_Shadow;
	public GameObject trafficCar2_Shadow;

	public virtual void Start()
	{
		// Start runs only the first time the object is enabled, so this lane setup is not repeated
		// when the pooled segment comes back.
		if (gameObject.name == "Buildings_Junction" || gameObject.name == "Snow_Junction")
		{
			if (PlayerPrefs.GetString("OppositeTraffic", "LeftSide") == "LeftSide")
			{
				Vector3 position = trafficCar1.transform.position;
				position.z = 1.81f;
				trafficCar1.transform.position = position;

				position = trafficCar2.transform.position;
				position.z = -1.63f;
				trafficCar2.transform.position = position;
			}
			else
			{
				Vector3 position = trafficCar1.transform.position;
				position.z = -1.48f;
				trafficCar1.transform.position = position;

				position = trafficCar2.transform.position;
				position.z = 1.76f;
				trafficCar2.transform.position = position;
			}

			if(PlayerPrefs.GetString("Atmosphere", "Day") == "Snow" || PlayerPrefs.GetString("Atmosphere", "Day") == "Night")
			{
				trafficCar1_Shadow.SetActive(false);
				trafficCar2_Shadow.SetActive(false);
			}
		}
		
		camera_obj = GameObject.FindGameObjectWithTag("MainCamera");
		
		terrian_script = GameObject.FindGameObjectWithTag("CreateTerrian").GetComponent<CreateTerrian_MyScript>();
	}

	public virtual void Update()
	{
		if (camera_obj.transform.position.z > (transform.position.z + 60))
		{
			// The next segment is requested while this object is still active, before it hides
			// itself.
			terrian_script.createNewTerrian();
			gameObject.SetActive(false);
		}
	}
}
