/*
 * Chooses the body material from the saved color choice once at start. Each frame it watches the
 * controller's brake flag. Only when that flag differs from the cached brakeLights value does it
 * swap the brake material and toggle the light-shaft object, which keeps the work per frame to a
 * single comparison.
 */
using UnityEngine;

[System.Serializable]
public class ShowBrakeLightsOnApply_Shelby_GT500KR_Pro_Touring : MonoBehaviour {
	
	public Material brakeON;
	public Material brakeOFF;
	public Renderer carBody_Renderer;
	public Renderer carBodyTemp_Renderer;
	public Renderer carBrakes_Renderer;
	public GameObject brakeLightShaft_GO;
	public Material[] carPaints;
	
	/// <summary>
	/// Last state applied to the lights; false until the first change.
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
		// The key is built as selected car name plus "_color"; the value must index into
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
