/*
 * Positions this object's GUITexture by matching its name against a fixed list of HUD backings;
 * any other name keeps its current inset. Sizes come from screen height, and horizontal placement
 * comes from screen width.
 */
using UnityEngine ; 

[System.Serializable]
public  class SetBackgroundSizeAndPosition  : MonoBehaviour 
{

	void Start () { 
		
		// At 1280x720 the first case gives x 434.3, y 266.4, width 205.7 and height 80, so its
		// right edge sits on the screen's centre. The TimeTrial and Score cases start at the
		// centre instead, and the bomb case centres a 72-pixel square.
		if(this.gameObject.name == "Distance_background" || this.gameObject.name == "Killed_background" )
			GetComponent<GUITexture>().pixelInset = new Rect (Screen.width/2 - Screen.height/3.5f, Screen.height * 0.37f, Screen.height/3.5f, Screen.height/9);
		else if(this.gameObject.name == "Speed_background")
			GetComponent<GUITexture>().pixelInset = new Rect (Screen.width/2 - Screen.height/3.5f, Screen.height * 0.25f, Screen.height/3.5f, Screen.height/9);
		else if(this.gameObject.name == "DailyBonus_background" || this.gameObject.name == "OppoTime_background" )
			GetComponent<GUITexture>().pixelInset = new Rect (Screen.width/2 - Screen.height/3.5f+2, Screen.height * 0.13f, Screen.height/3.5f, Screen.height/9);
		else if(this.gameObject.name == "TimeTrial_background")
			GetComponent<GUITexture>().pixelInset = new Rect (Screen.width/2 , Screen.height * 0.13f, Screen.height/3.5f, Screen.height/9);
		else if(this.gameObject.name == "Score_background")
			GetComponent<GUITexture>().pixelInset = new Rect (Screen.width/2 , Screen.height * 0.25f, Screen.height/3.5f, Screen.height/9);
		else if(this.gameObject.name == "PowerUpMultiplier_GO")
			GetComponent<GUITexture>().pixelInset = new Rect ( Screen.width/2 , Screen.height * 0.25f, Screen.height/12, Screen.height/12);
		else if(this.gameObject.name == "PowerUpBomb_GO" )
			GetComponent<GUITexture>().pixelInset = new Rect (Screen.width/2 - Screen.height/20, 0, Screen.height/10, Screen.height/10);
 	}
}
