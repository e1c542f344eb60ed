/*
 * Fills the two purchase labels with localized text when the component starts; the remove-ads
 * label gets "+10000" appended.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class InAppPurChaseTextAndFontAndroid : MonoBehaviour{

	public Text removeAds_text;
	public Text doubleCash_text;

	public InAppPurChaseTextAndFontAndroid(){}

	// Use this for initialization
	public void Start(){
			removeAds_text.text = Language.Get("REMOVE_ADS") + "+10000";

			doubleCash_text.text = Language.Get("DOUBLE_CASH");
	}

}
