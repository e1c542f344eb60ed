using UnityEngine;

[System.Serializable]
public class SelectModeTitle_back : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Integer division truncates toward zero: an odd width like 1281 gives -640.
		float xValue = - Screen.width / 2;
		Rect inset = GetComponent<GUITexture>().pixelInset;
		inset.x = xValue;
		inset.y = -Screen.height * 0.14f; 
		inset.width = Screen.width;
		inset.height = Screen.height * 0.12f; 
		GetComponent<GUITexture>().pixelInset = inset;
	}
	
}
