/*
 * Puts localized title and free cash texts on the location selection screen when it starts.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SetFontSizeAndCashIconSizeOfSelectLocation : MonoBehaviour {

	public Text titleText;
	public Text freeCashText;
	
	public void Start  ()
	{
		titleText.text = Language.Get("SELECT_LOCATION");
		freeCashText.text = Language.Get("FREE_CASH");
	}
	public void Main(){}
}
