using UnityEngine;
[System.Serializable]

public class SetHomeBannerFullScreen : MonoBehaviour {

	public void Start ()
	{
		// Covers only the lower-left quarter of the screen from a zero offset.
		GetComponent<GUITexture>().pixelInset = new Rect (0,0,Screen.width/2, Screen.height/2);
	}
	public void Main(){}
}
