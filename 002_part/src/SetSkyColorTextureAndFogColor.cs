/*
 * Picks the fog colour and sky texture from the Atmosphere setting at start. Each frame after
 * that, it keeps the sky object a fixed distance ahead of the camera along z. Unknown or missing
 * values fall back to the day settings.
 */
using UnityEngine;

[System.Serializable]
public class SetSkyColorTextureAndFogColor : MonoBehaviour {
	public Color dayFogColor;
	public Color desertFogColor;
	public Color rainFogColor;
	public Color snowFogColor;
	public Color nightFogColor;
	public Texture daySky;
	public Texture desertSky;
	public Texture rainSky;
	public Texture snowSky;
	public Texture nightSky;
	public GameObject camera_GO;
	public int distance;
	/// <summary>
	/// The constructor sets a default of 130; a value saved in the scene or prefab replaces it when
	/// Unity deserializes the component.
	/// </summary>
	public SetSkyColorTextureAndFogColor()
	{
		distance = 130;
	}
	public void Start ()
	{
		
		if(PlayerPrefs.GetString("Atmosphere","Day") == "Rain")
		{
			RenderSettings.fogColor = rainFogColor;
			// Renderer.material gives this renderer its own material instance, so changing the
			// texture affects only this object.
			GetComponent<Renderer>().material.mainTexture = rainSky;
		}
		else if(PlayerPrefs.GetString("Atmosphere","Day") == "Night")
		{
			RenderSettings.fogColor = nightFogColor;
			GetComponent<Renderer>().material.mainTexture = nightSky;
		}
		else if(PlayerPrefs.GetString("Atmosphere","Day") == "Snow")
		{
			RenderSettings.fogColor = snowFogColor;
			GetComponent<Renderer>().material.mainTexture = snowSky;
		}
		else if(PlayerPrefs.GetString("Atmosphere","Day") == "Desert")
		{
			RenderSettings.fogColor = desertFogColor;
			GetComponent<Renderer>().material.mainTexture = desertSky;
		}
		else 
		{
			RenderSettings.fogColor = dayFogColor;
			GetComponent<Renderer>().material.mainTexture = daySky;
		}
		
	}
	
	public void Update()
	{
		
		// Only z follows the camera, while x and y keep their scene values: a camera at z 500 puts
		// the sky at z 630.
		float newZPos = camera_GO.transform.position.z + distance;
		Vector3 currentPos = gameObject.transform.position;
		currentPos.z = newZPos;
		gameObject.transform.position = currentPos;
	}
	public void Main(){}
}
