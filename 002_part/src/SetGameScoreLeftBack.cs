/*
 * Places a panel near the top-left of the screen and shows it only outside Endless mode. In other
 * modes, Update hides it once the car's control script reports that the time trial has ended.
 */
using UnityEngine;

[System.Serializable]
public class SetGameScoreLeftBack : MonoBehaviour {

	public CarControl_MyScript carControlScript;
	
	private bool timetrial;
	
	public void Start ()
	{
	
		
		// At 1080 px height the inset's y is 840 and its height 135.
		GetComponent<GUITexture>().pixelInset = new Rect (0,Screen.height - (Screen.height/4.5f),Screen.width/3.5f,Screen.height/8);
		string mode = PlayerPrefs.GetString ("GameMode","Endless");
		// The car found by tag is used only outside Endless mode, so carControlScript stays unset
		// in Endless and timetrial keeps Update from reading it.
		GameObject car_GO = GameObject.FindGameObjectWithTag("Car");
		if(mode == "Endless")
		{
			GetComponent<GUITexture>().enabled = false;
			timetrial = false;
		}	
		else
		{
			GetComponent<GUITexture>().enabled = true;
			timetrial = true;
			carControlScript = car_GO.GetComponent<CarControl_MyScript>();
		}
	}
	public void Update()
	{
		if(timetrial && carControlScript.timeTrailEnded)
			GetComponent<GUITexture>().enabled = false;
	}
	public void Main(){}
}
