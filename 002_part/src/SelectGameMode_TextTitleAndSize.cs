/*
 * Sizes this object's GUIText to 2.25% of screen width (28 at 1280 pixels) and sets its caption by
 * matching the object's name; any other name keeps its existing text.
 */
using UnityEngine;

[System.Serializable]
public class SelectGameMode_TextTitleAndSize : MonoBehaviour {

	// Use this for initialization
	void  Start(){
		GetComponent<GUIText>().fontSize = (int) (0.0225f * Screen.width);
		if(this.gameObject.name == "EndlessOne_text")
			GetComponent<GUIText>().text  = "Endless\nOne Way";
		else if(this.gameObject.name == "Endlesstwo_text")
			GetComponent<GUIText>().text = "Endless\nTwo Way";
		else if(this.gameObject.name == "Timetrial_text")
			GetComponent<GUIText>().text = "Time Trial\n100 Sec";
	}
	
}
