/*
 * Fills the purchase screen's labels on start: localized titles for the remove-ads and double-cash
 * offers, fixed price strings on every button, and a localized restore label.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class InAppPurchaseTextAndFontSIze : MonoBehaviour{

	public Text restore_btn_text;

	public Text twentyfive_btn_text;
	public Text fifty_btn_text;
	public Text hundred_btn_text;
	public Text two_hundred_btn_text;
	public Text four_hundred_btn_text;
	public Text eight_hundred_btn_text;

	public Text removeads_hundred_btn_text;
	public Text doublecash_hundred_btn_text;

	public Text removeads_title;
	public Text doublecash_title;

	public InAppPurchaseTextAndFontSIze(){}

	// Use this for initialization
	public void Start(){
		removeads_title.text = Language.Get("REMOVE_ADS")+" + 10000";
		doublecash_title.text = Language.Get("DOUBLE_CASH")+" + 10000";

		setButtonTextSizeAndPosition();
	}

	/// <summary>
	/// The prices are constant strings and are not read from any store, so they are the same for
	/// every region and currency. Every Text reference must be assigned in the inspector.
	/// </summary>
	public void setButtonTextSizeAndPosition(){

		twentyfive_btn_text.text =  "0.99$";
		fifty_btn_text.text = "1.99$";
		hundred_btn_text.text = "3.99$";
		two_hundred_btn_text.text = "5.99$";
		four_hundred_btn_text.text ="7.99$";
		eight_hundred_btn_text.text = "9.99$";

		removeads_hundred_btn_text.text = "0.99$";
		doublecash_hundred_btn_text.text ="1.99$";

		restore_btn_text.text = Language.Get("RESTORE");
	}

}
