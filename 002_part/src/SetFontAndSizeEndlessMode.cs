/*
 * Fills the mode selection labels with localized text from Language.Get at scene start, putting
 * each endless label on two lines.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SetFontAndSizeEndlessMode : MonoBehaviour {

	public Text title;
	public Text freecash_text;
	public Text endless_one_text;
	public Text endless_two_text;
	

	public void Start ()
	{
		title.text = Language.Get ("SELECT_MODE");
		
		endless_one_text.text = Language.Get ("ENDLESS") + "\n" + Language.Get ("ONEWAY");
		endless_two_text.text = Language.Get ("ENDLESS") + "\n" + Language.Get ("TWOWAY");
		freecash_text.text = Language.Get ("FREE_CASH");
	}
	/// <summary>
	/// Upper-cases the first character and keeps the rest, so "endless" becomes "Endless"; an empty
	/// string throws at str[0].
	/// </summary>
	public string getStringInFormat(string str)
	{
		string first_letter = "" + str[0];
		first_letter = "" + first_letter.ToUpper();
		return first_letter + str.Substring(1,str.Length - 1);		
	}
	public void Main(){}
}
