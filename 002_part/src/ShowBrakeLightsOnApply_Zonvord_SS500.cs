/*
 * Once at start, paints both body renderers using the color saved for the selected car. Each frame
 * after that it compares the controller's brake flag with the cached brakeLights value and, only
 * when they differ, switches the brake material and activates or hides the light-shaft object to
 * match.
 */
using UnityEngine;

[System.Serializable]
public class ShowBrakeLightsOnApply_Zonvord_SS500 : MonoBehaviour {
	
	public Material brakeON;
	public Material brakeOFF;
	public Renderer carBody_Renderer;
	public Renderer carBodyTemp_Renderer;
	public Renderer carBrakes_Renderer;
	public GameObject brakeLightShaft_GO;
	public Material[] carPaints;
	
	/// <summary>
	/// Holds the last shown brake state; false at start.
	/// </summary>
	private bool brakeLights;
	
	void Start (){
		setBodyPaint();
	}
	
	void Update (){
		checkBrakeLight();	
	}
	
	virtual public void setBodyPaint (){
		string carName=PlayerPrefs.GetString ("SelectedCar", "Cenzo_CR200");
		// The key is the selected car name plus "_color"; the value read must be an index inside
		// carPaints.
		int bodyColor=PlayerPrefs.GetInt (carName+"_color", 0);
		carBody_Renderer.material = carPaints[bodyColor];
		carBodyTemp_Renderer.material = carPaints[bodyColor];
	}
	
	virtual public void checkBrakeLight (){
		if(brakeLights != CarControl_MyScript.carControl_Instance.brakeApplied){
			brakeLights = CarControl_MyScript.carControl_Instance.brakeApplied;
			if(brakeLights){
				carBrakes_Renderer.material = brakeON;
				brakeLightShaft_GO.SetActive(true);
			}else{
				carBrakes_Renderer.material = brakeOFF;
				brakeLightShaft_GO.SetActive(false);
			}
		}
	}
	
}
