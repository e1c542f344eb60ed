/*
 * Hides the attached GUIText once the car's death flag is set and shows it otherwise. Until a car
 * tagged Car is found, the lookup is retried each frame and visibility is left unchanged. The font
 * is sized to 3% of screen width.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class HideOnDeath : MonoBehaviour {

public CarControl_MyScript carControlScript;
public HideOnDeath ()
{
}

public virtual void Start ()
{
	GetComponent<GUIText>().fontSize = (int)(Screen.width *0.03f);
	
	findPlayerCarScript();
}

			 
public virtual void findPlayerCarScript ()
{
	GameObject car  = GameObject.FindGameObjectWithTag("Car");
	
	if(car != null){
		carControlScript = car.GetComponent<CarControl_MyScript>();
	}	
}


public virtual void Update ()
{
	
	if(carControlScript==null){
			findPlayerCarScript();
	}
	else if(carControlScript.death){
		GetComponent<GUIText>().enabled=false;
	}
	else {
		GetComponent<GUIText>().enabled=true;
	}
}

}
