/*
 * Sets the body paint from the saved per-car color choice at start, then mirrors the shared
 * controller's brake flag each frame. The brake-light material and light-shaft object change only
 * on the frame the flag flips, because brakeLights holds the last value applied.
 */
using UnityEngine;

[System.Serializable]
public class ShowBrakeLightsOnApply_Nissan_GTR : MonoBehaviour {
	
	public Material brakeON;
	public Material brakeOFF;
	public Renderer carBody_Renderer;
	public Renderer carBodyTemp_Renderer;
	public Renderer carBrakes_Renderer;
	public GameObject brakeLightShaft_GO;
	public Material[] carPaints;
	/// <summary>
	/// Last applied brake state; false at start, so the lights change only once braking is first
	/// seen.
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
		int bodyColor=PlayerPrefs.GetInt (carName+"_color", 0);
		// With no saved selection the key becomes the default car name plus "_color"; the stored
		// number indexes carPaints and must be within its length.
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
