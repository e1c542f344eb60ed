/*
 * Stretches this GUITexture over the whole screen, with the inset centred on the object's
 * position.
 */
using UnityEngine;

[System.Serializable]

public class SetFullScreen_GuiTexture : MonoBehaviour {

	public void Start ()
	{
		GetComponent<GUITexture>().pixelInset = new Rect (-Screen.width/2, -Screen.height/2, Screen.width, Screen.height);
	}
	public void Main(){}
}
