using System;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CalibrationPopUp_Script : MonoBehaviour
{
	public Text calibrate_title;
	public Text calibrate_message;
	public GameObject optionsObjects_GO;
	public virtual void OnEnable ()
	{
		// Options are hidden while the popup shows and restored in hidePopUp.
		optionsObjects_GO.SetActive (false);
		calibrate_title.text = Language.Get ("CALIBRATE");
		calibrate_message.text = Language.Get ("CALIBRATE_MESSAGE");
	}
	
	public virtual void saveCalibrationValues ()
	{
		// X is stored negated, so readers add it to Input.acceleration.x to cancel the resting
		// tilt; Y is stored as is.
		PlayerPrefs.SetFloat ("InputAcceleration_X", -Input.acceleration.x);
		PlayerPrefs.SetFloat ("InputAcceleration_Y", Input.acceleration.y);
		hidePopUp ();
	}
	
	public virtual void yesButtonClicked ()
	{
		saveCalibrationValues ();
	}
	
	public virtual void hidePopUp ()
	{
		this.gameObject.SetActive (false);
		optionsObjects_GO.SetActive (true);
	}
}
