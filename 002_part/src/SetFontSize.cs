/*
 * Sets this GUIText's font size to 3% of screen height at start, truncated to an int.
 */
using UnityEngine;

[System.Serializable]
public class SetFontSize : MonoBehaviour {

	public void Start ()
	{
	
		GetComponent<GUIText>().fontSize = (int)(0.03F * Screen.height);
	}
	public void Main(){}
}
