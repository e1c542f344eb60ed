/*
 * Fades a splash text in and then out by stepping its alpha 0.01 per frame. It loads HomeScreen
 * once the fade-out drops below zero.
 */
using UnityEngine;

[System.Serializable]
public class SetSplashScreenFontSize : MonoBehaviour {

	public bool alphafull;
	public float alphavalue;
	public void Start()
	{
		Color color = GetComponent<GUIText>().color;
		color.a = 0;
		GetComponent<GUIText>().color = color;
		GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.05F);
	}
	
	public void Update()
	{
		if(alphafull)
		{
		alphavalue-= 0.01f;
		Color color1 = GetComponent<GUIText>().color;
		color1.a = alphavalue;
		GetComponent<GUIText>().color = color1;
		}
		else
		{
		alphavalue+= 0.01f;
		Color color2 = GetComponent<GUIText>().color;
		color2.a = alphavalue;
		GetComponent<GUIText>().color = color2;
		}
		// alphafull latches at 1 and reverses the fade: from 0 it takes about 100 frames up and
		// 100 down. The alphafull test keeps a negative starting alpha from loading the scene
		// during the fade-in.
		if(alphavalue >= 1)
			alphafull = true;
		else if(alphavalue < 0 && alphafull == true)
			startGame();
	}
	
	//----Call Homescreen
	public void startGame()
	{
		Application.LoadLevel ("HomeScreen");
	}
	public void Main(){}
}
