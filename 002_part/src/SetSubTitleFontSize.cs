/*
 * Sets this GUIText's font size to 5.5% of screen width at start.
 */
using UnityEngine;

[System.Serializable]

public class SetSubTitleFontSize : MonoBehaviour {

	public void Start ()
	{
		GetComponent<GUIText>().fontSize = (int)(0.055F * Screen.width);
	}
	public void Main(){}
}
