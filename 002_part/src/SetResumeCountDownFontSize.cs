/*
 * Sets this GUIText's font size to 8% of screen width at start.
 */
using UnityEngine;

[System.Serializable]
public class SetResumeCountDownFontSize : MonoBehaviour {

	public void Start ()
	{
		GetComponent<GUIText>().fontSize = (int)(0.08F * Screen.width);
	}
	public void Main(){}
}
