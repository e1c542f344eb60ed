/*
 * Every frame, resizes the attached GUITexture inset to 120% of screen width starting 60% to the
 * left, and 12% of height starting 14% below, so it follows screen-size changes. At 1000×800 this
 * gives x -600, width 1200, y -112, height 96.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class HighScore_back : MonoBehaviour {

public HighScore_back ()
{
}

public virtual void Update ()
{	
	Rect inset = GetComponent<GUITexture>().pixelInset;
	inset.x = -Screen.width*0.6f;
	GetComponent<GUITexture>().pixelInset = inset;
	
	
	inset = GetComponent<GUITexture>().pixelInset;
	inset.y = -Screen.height*0.14f;
	GetComponent<GUITexture>().pixelInset = inset;
	
	inset = GetComponent<GUITexture>().pixelInset;
	inset.width = Screen.width*1.2f;
	GetComponent<GUITexture>().pixelInset = inset;
	
	
	inset = GetComponent<GUITexture>().pixelInset;
	inset.height = Screen.height*0.12f;
	GetComponent<GUITexture>().pixelInset = inset;
}

}
