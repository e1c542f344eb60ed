/*
 * Sets the GUITexture's pixel inset to a band 20% of screen width wide, centred horizontally, half
 * a screen height below its anchor.
 */
using UnityEngine;

[System.Serializable]
public class HomescreenBottomOptions_Background : MonoBehaviour{
	
	public HomescreenBottomOptions_Background(){}
	
	public void Start(){
		
		GetComponent<GUITexture>().pixelInset = new Rect(-Screen.width*0.1f,-Screen.height/2,Screen.width*0.2f,Screen.width*0.05f);
		
	}
}
