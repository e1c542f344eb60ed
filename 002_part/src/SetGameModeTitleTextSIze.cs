/*
 * Sets this GUIText's font size to 4% of screen width at start.
 */
using UnityEngine;

[System.Serializable]
public class SetGameModeTitleTextSIze : MonoBehaviour {

	public void Start ()
	{
		GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.04F);
	}
	public void Main(){}
}
