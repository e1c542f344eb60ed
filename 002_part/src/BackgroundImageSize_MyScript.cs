/*
 * Stretches this object's GUI texture over the whole screen once, at start.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BackgroundImageSize_MyScript : MonoBehaviour
{
	public virtual void Start ()
	{
		var imgSize = new Rect(0,0,Screen.width,Screen.height);
		var image = this.GetComponent<GUITexture>();
		image.pixelInset = imgSize;
	}
}
