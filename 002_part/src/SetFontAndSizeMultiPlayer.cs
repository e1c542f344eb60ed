/*
 * Sizes and localizes the legacy GUIText labels of the multiplayer mode screen from the screen
 * width. It then stretches a row GUITexture across the screen. Start sets fonts and texts first
 * and calls setModeBackground last.
 */
using UnityEngine;

[System.Serializable]
public class SetFontAndSizeMultiPlayer : MonoBehaviour {

	public GameObject title;
	public GameObject multi_offline_text;
	public GameObject multi_online_text;
	public GameObject row_texture;
	
	public void Start ()
	{
		// The title font is 4% of width and the others 2.25%: at 1280 px width the int casts give
		// 51 and 28.
		float font_title_size = Screen.width * 0.04F;
		float font_size = 0.0225F * Screen.width;
		title.GetComponent<GUIText>().fontSize = (int)font_title_size;
		multi_offline_text.GetComponent<GUIText>().fontSize = (int)font_size;
		multi_online_text.GetComponent<GUIText>().fontSize = (int)font_size;
		title.GetComponent<GUIText>().text = Language.Get("SELECT_MODE");
		multi_offline_text.GetComponent<GUIText>().text =Language.Get("ONEONONE") +"\n"+  Language.Get("SINGLE_PLAYER");
		multi_online_text.GetComponent<GUIText>().text = Language.Get("ONEONONE") +"\n"+  Language.Get("MULTI_PLAYER");
		setModeBackground();
	}
	public string getStringInFormat(string str)
	{
		string first_letter = "" + str[0];
		first_letter = "" + first_letter.ToUpper();
		return first_letter + str.Substring(1,str.Length - 1);		
	}
	/// <summary>
	/// pixelInset is a Rect struct, so each edited copy must be written back through the property,
	/// and reading it again before each edit keeps the earlier writes.
	/// </summary>
	public void setModeBackground()
	{
		Rect texture_rect;
		
		texture_rect = row_texture.GetComponent<GUITexture>().pixelInset;
		
		// Screen.width is an int, so the halving is integer division: a width of 1281 gives -640.
		texture_rect.x = -Screen.width / 2;
		row_texture.GetComponent<GUITexture>().pixelInset = texture_rect;
		
		texture_rect = row_texture.GetComponent<GUITexture>().pixelInset;
		
		// Relative to the object's position, the row runs from -14% to -2% of screen height.
		texture_rect.y = -Screen.height * 0.14F;
		row_texture.GetComponent<GUITexture>().pixelInset = texture_rect;
		
		texture_rect = row_texture.GetComponent<GUITexture>().pixelInset;
		
		texture_rect.width =  Screen.width;
		row_texture.GetComponent<GUITexture>().pixelInset = texture_rect;
		
		texture_rect = row_texture.GetComponent<GUITexture>().pixelInset;
		
		texture_rect.height =  Screen.height * 0.12F;
		row_texture.GetComponent<GUITexture>().pixelInset = texture_rect;
		
	}
	public void Main(){}
}
