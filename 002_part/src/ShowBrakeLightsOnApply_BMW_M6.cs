/*
 * Applies the saved paint for the selected car at start, then each frame follows
 * CarControl_MyScript.carControl_Instance.brakeApplied to swap the brake light material and toggle
 * a light shaft object.
 */
using UnityEngine;

[System.Serializable]
public class ShowBrakeLightsOnApply_BMW_M6 : MonoBehaviour {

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
		// With no saved colour the index is 0, so carPaints needs at least one entry, and a saved
		// index must be below its length.
		int paintIndex = PlayerPrefs.GetInt(carName + "_color",0);
		carBody_Renderer.material = carPaints[paintIndex];
		carBodyTemp_Renderer.material = carPaints[paintIndex];
	}
		
	
	public void checkBrakeLight()
	{
		// Materials and SetActive change only on a brake state change, not every frame; the
		// initial false means nothing changes until the first brake.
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
