/*
 * Sets the GUITexture's pixel inset to a strip 5% of screen width wide and 45% of screen height
 * tall, at the left side of its anchor.
 */
using UnityEngine;

[System.Serializable]
public class HomescreenLeftOptions_Background : MonoBehaviour{
	
	public HomescreenLeftOptions_Background(){}
	
	public void Start(){
		
		GetComponent<GUITexture>().pixelInset = new Rect((-Screen.width/2),-2*Screen.height/9,Screen.width*0.05f, Screen.height*0.45f);
		
	}
}
