/*
 * Fills the game type screen's title, free cash and single or multiplayer labels with localized
 * text at scene start.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SetFontAndSizeGameType : MonoBehaviour {
	public Text title;
	public Text singleplayer_text;
	public Text multiplayer_text;
	public Text freeCash_Text;

	public void Start ()
	{
		title.text = Language.Get ("SELECT_MODE");
		freeCash_Text.text = Language.Get("FREE_CASH");
		singleplayer_text.text = Language.Get ("SINGLE_PLAYER");
		multiplayer_text.text = Language.Get ("MULTI_PLAYER");
	}
	/// <summary>
	/// Upper-cases only the first character, so "mode" becomes "Mode"; a one-letter string gives
	/// just that letter, and an empty one throws.
	/// </summary>
	public string getStringInFormat(string str)
	{
		string first_letter = "" + str[0];
		first_letter = "" + first_letter.ToUpper();
		return first_letter + str.Substring(1,str.Length - 1);		
	}
	public void Main(){}
}
