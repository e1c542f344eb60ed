/*
 * Sizes this GUIText to 3% of screen height and, for two named objects, writes a localized caption
 * with a zero value on a second line.
 */
using UnityEngine;

[System.Serializable]
public class SetGameScoreFontSize : MonoBehaviour {

	public void Start ()
	{
		GetComponent<GUIText>().fontSize = (int)(0.03F * Screen.height);
		if(gameObject.name == "DailyBonus_Cash")
			GetComponent<GUIText>().text = Language.Get("SPEED_CASH")+"\n0";
		else if(gameObject.name == "Oppositedirection_time")
			GetComponent<GUIText>().text = Language.Get("OPPOSITE_TIME")+"\n0.0";
	}
	public void Main(){}
}
