/*
 * Shows a localized loading label sized to 4% of screen height, then loads the scene named in
 * "LoadLevel", or "HomeScreen" if that key was never stored.
 */
using UnityEngine;
using System;

[System.Serializable]
public class LoadLevel_MyScript : MonoBehaviour{
	
	public GameObject loadingText;
	
	public LoadLevel_MyScript(){}
	
	public void Start(){
		
		loadingText.GetComponent<GUIText>().text = Language.Get("LOADING")+"....";
			loadingText.GetComponent<GUIText>().fontSize = (int)(0.04f*Screen.height);
		
		Application.LoadLevel(PlayerPrefs.GetString("LoadLevel","HomeScreen"));
	}
}
