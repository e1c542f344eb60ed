/*
 * Fills the mode-select labels once, in Start, with text from Language.Get; the police chase label
 * also has its first letter uppercased.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SelectModeTextAndFontSize : MonoBehaviour {
	public Text title;
	public Text endless_one_text;
	public Text endless_two_text;
	public Text time_trial_text;
	public Text dailybonus_text;
	public Text challenge_text;
	public Text policechase_text;
	public Text freecash_text;
	string androidMode;

	public Text endless_select;
	public Text timetrial_select;
	
	
	// Use this for initialization
	void  Start(){	
		
		title.text = Language.Get("SELECT_MODE"); 
		
		// Both select labels use the same "SELECT" entry.
		endless_select.text = Language.Get("SELECT");
		timetrial_select.text = Language.Get("SELECT");
		endless_one_text.text = Language.Get("ENDLESS");
		endless_two_text.text = Language.Get("ENDLESS");
		time_trial_text.text = Language.Get("TIMETRIAL");
		policechase_text.text = getStringInFormat(Language.Get("POLICECHASE"));
		freecash_text.text = Language.Get("FREE_CASH");
		
	}
	
	
	/// <summary>
	/// Only the first character changes, so "police chase" becomes "Police chase". An empty string
	/// throws on str[0].
	/// </summary>
	public string getStringInFormat(string str){
		string first_letter = (str[0] + string.Empty);
		first_letter = first_letter.ToUpper() + string.Empty;
		return  first_letter + str.Substring(1,str.Length-1);
	}
}
