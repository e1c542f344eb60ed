/*
 * Sizes the attached GUITexture inset to five sixths of the screen width, centred horizontally,
 * with a height of the screen height minus height/1.3.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Gameover_Score_Back : MonoBehaviour {

public Gameover_Score_Back ()
{
}

public virtual void Start ()
{
	float width_Temp = Screen.width/6;
	float height_Temp = Screen.height/1.3f;
	// At 1200×1000, width_Temp = 200 and height_Temp ≈ 769.2, giving a rect at (-500, -192.3) of
	// size 1000 × 230.8.
	Rect pixelRect = new Rect(-(Screen.width - width_Temp) /2,-(Screen.height - height_Temp) /1.2f,Screen.width - width_Temp,Screen.height - height_Temp);
	
	GetComponent<GUITexture>().pixelInset = pixelRect;
}

}
