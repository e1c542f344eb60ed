/*
 * Paints the car body from the colour index saved for the selected car at start. Each frame it
 * then mirrors the brake state of CarControl_MyScript.carControl_Instance on the brake light
 * material and a light shaft object.
 */
using UnityEngine;


[System.Serializable]
public class ShowBrakeLightsOnApply_Audi_R8_V10 : MonoBehaviour {

	public Material brakeON;
	public Material brakeOFF;
	private bool brakeLights;
	public Material[] carPaints;
	public Renderer carBody_Renderer;
	public Renderer carBodyTemp_Renderer;
	public Renderer carBrakes_Renderer;
	public GameObject brakeLightShaft_GO;

	public void Start ()
	{
		setBodyPaint();
	}
	
	public void Update()
	{
		checkBrakeLight();
	}
	
	public void setBodyPaint()
	{
		
		string carName = PlayerPrefs.GetString("SelectedCar","Cenzo_CR200");
		// The key is the selected car name plus _color, such as Cenzo_CR200_color, and the stored
		// index must fall within carPaints.
		int paintIndex = PlayerPrefs.GetInt(carName + "_color",0);
		carBody_Renderer.material = carPaints[paintIndex];
		carBodyTemp_Renderer.material = carPaints[paintIndex];
	}
		
	
	public void checkBrakeLight()
	{
		// Only a change in brake state does any work, and brakeLights starts false, so the lights
		// are first switched when braking begins.
		if(brakeLights != CarControl_MyScript.carControl_Instance.brakeApplied)
		{
			brakeLights = CarControl_MyScript.carControl_Instance.brakeApplied;
			if(brakeLights)
			{
				carBrakes_Renderer.material = brakeON;
				brakeLightShaft_GO.SetActive(true);
			}
			else
			{
				carBrakes_Renderer.material = brakeOFF;
				brakeLightShaft_GO.SetActive(false);
			}
		}
	}
	public void Main(){}
}
