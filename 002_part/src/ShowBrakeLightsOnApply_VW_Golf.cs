/*
 * Applies the stored paint choice to both body renderers at start, then tracks the controller's
 * brake flag on every frame. The cached brakeLights value makes the brake material swap and
 * light-shaft toggle happen only on frames where the flag changes from its previous value.
 */
using UnityEngine;

[System.Serializable]
public class ShowBrakeLightsOnApply_VW_Golf : MonoBehaviour {
	
	public Material brakeON;
	public Material brakeOFF;
	public Renderer carBody_Renderer;
	public Renderer carBodyTemp_Renderer;
	public Renderer carBrakes_Renderer;
	public GameObject brakeLightShaft_GO;
	public Material[] carPaints;
	
	/// <summary>
	/// Previous brake state, false initially.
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
		// Color defaults to 0 when nothing is saved for this car name; any saved number must be a
		// valid carPaints index.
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
