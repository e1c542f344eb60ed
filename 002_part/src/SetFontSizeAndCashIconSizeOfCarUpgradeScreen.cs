/*
 * Localizes the four stat labels of the car upgrade screen at start. It also sizes the selling
 * price GUIText and its cash icon from the screen size.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class SetFontSizeAndCashIconSizeOfCarUpgradeScreen : MonoBehaviour {

	public float font_smallsize;
	public float font_normalsize;
	public float font_propsize;
	public float cashicon_size;
	
	public GameObject sellingPriceText;
	public GameObject sellingPriceCashIcon;
	
	public Text accleration_text;
	public Text speed_text;
	public Text handling_text;
	public Text brake_text;
	
	public bool sceneLoaded;
	public void Start ()
	{
		font_smallsize = 0.03F * Screen.height;
		font_normalsize =  0.0175F * Screen.width;
		font_propsize = 3 * Screen.width/140;
		// At 720 px height the icon is 28.8 px square.
		cashicon_size = Screen.height * 0.04F;
		accleration_text.text = Language.Get("ACCELERATION");
		speed_text.text = Language.Get("SPEED");
		handling_text.text = Language.Get("HANDLING");
		brake_text.text = Language.Get("BRAKE");
		
		sellingPriceText.GetComponent<GUIText>().fontSize = (int)font_normalsize;
		
		// The inset's y of minus half the size, -14.4 at 720 px, centres the icon vertically on
		// its object.
		sellingPriceCashIcon.GetComponent<GUITexture>().pixelInset = new Rect (0,-cashicon_size/2,cashicon_size,cashicon_size);
		
	}
	public void Main(){}
}
