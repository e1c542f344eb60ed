/*
 * Keeps a panel at the right edge, 1/3.5 of the screen wide, and recomputes its inset every frame
 * from the current screen size.
 */
using UnityEngine;

[System.Serializable]
public class SetGameScoreRightBack : MonoBehaviour {

	
	public void Update ()
	{
	
		GetComponent<GUITexture>().pixelInset = new Rect ((Screen.width - (Screen.width/3.5f)),(0.68F * Screen.height),Screen.width/3.5f,(0.225F * Screen.height));
	}
	public void Main(){}
}
