/*
 * Moves the attached GUIText's pixel offset to 20 pixels short of half the screen width and
 * height. Integer division gives (940, 520) on a 1920×1080 screen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class GameOver_TotalCoins : MonoBehaviour {

public GameOver_TotalCoins ()
{
}

public virtual void Start ()
{
	int offsetY = Screen.height/2 - 20;
	Vector2 offset = GetComponent<GUIText>().pixelOffset;
	offset.y = offsetY;
	GetComponent<GUIText>().pixelOffset = offset;

	int offsetX = Screen.width/2 - 20;
	offset = GetComponent<GUIText>().pixelOffset;
	offset.x = offsetX;
	GetComponent<GUIText>().pixelOffset = offset;

}

}
