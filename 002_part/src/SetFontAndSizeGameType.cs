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
		// This size is computed but never applied to any text here.
		float font_size = 0.0225F * Screen.width;
		title.text = Language.Get ("SELECT_MODE");
		freeCash_Text.text = Language.Get("FREE_CASH");
		// Fills the mode buttons with translated labels once at startup.
		singleplayer_text.text = Language.Get ("SINGLE_PLAYER");
		multiplayer_text.text = Language.Get ("MULTI_PLAYER");
	}
	public string getStringInFormat(string str)
	{
		// Capitalises the first character and keeps the rest unchanged; needs at least one
		// character.
		string temp = "" + str[0];
		temp = "" + temp.ToUpper();
		return temp + str.Substring(1,str.Length - 1);		
	}
	public void Main(){}
}
