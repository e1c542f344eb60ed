using UnityEngine;
[System.Serializable]

public class SetHomeBannerFullScreen : MonoBehaviour {

	public void Start ()
	{
		// Covers the whole screen from a zero offset.
		GetComponent<GUITexture>().pixelInset = new Rect (0,0,Screen.width, Screen.height);
	}
	public void Main(){}
}
