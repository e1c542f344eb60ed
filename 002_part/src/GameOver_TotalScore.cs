/*
 * Sets the GUIText font to 8% of screen height and its vertical offset to a quarter of it; at 1080
 * high, that is 86 px and 270.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class GameOver_TotalScore : MonoBehaviour {

public GameOver_TotalScore ()
{
}

public virtual void Start ()
{
	GetComponent<GUIText>().fontSize= (int) (Screen.height*0.08f);	
	Vector2 offset = GetComponent<GUIText>().pixelOffset;
	offset.y = Screen.height/4;
	GetComponent<GUIText>().pixelOffset = offset;
}

}
