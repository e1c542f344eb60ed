/*
 * Lays out a legacy GUIText/GUITexture screen. Start sizes fonts from screen width, fills captions
 * through Language.Get, stretches the row texture, picks an online texture from the coin total and
 * places the back control. Each frame, OnGUI draws an invisible button over that back control.
 * That button and Escape both lead to backButtonClicked, which clears multiplayer state before
 * going through the "Loading" scene.
 */
using UnityEngine;
using System;



[System.Serializable]
public class SelectGameType : MonoBehaviour {
	public Texture select_multi_offline;
	public Texture select_multi_online_enabled;
	public Texture select_multi_online_disabled;
	Texture select_multi_online;
	public Texture empty_texture;
	public GameObject back_text;
	public GameObject back_back;
	public GameObject totalcoins;
	public int btnheight;// = 90;
	public int btnwidth;// = 280;
	int soundEnabled;
	public GameObject title;
	public GameObject waitingForOpp_text;

	public GameObject multi_offline_text;
	public GameObject multi_online_text;
	public GameObject row_texture;
	public bool showGameModeObjects;
	public GameObject multiplayer_GO;
	
	
	// Use this for initialization
	void  Start (){
		setGameTypeNames();
		showGameModeObjects = true;
		// After truncation to int, a 1280-pixel-wide screen gets a title font of 51 and a small
		// font of 28.
		float font_size_title = Screen.width * 0.04f;
		float font_size_small = 0.0225f * Screen.width;
		title.GetComponent<GUIText>().fontSize = (int)font_size_title;
		waitingForOpp_text.GetComponent<GUIText>().fontSize = (int)font_size_title;
		multi_offline_text. GetComponent<GUIText>().fontSize = (int)font_size_small;
		multi_online_text. GetComponent<GUIText>().fontSize = (int)font_size_small;
		title.GetComponent<GUIText>().text = Language.Get("SELECT_MODE");
		waitingForOpp_text.GetComponent<GUIText>().text = Language.Get("WAITING_FOR_OPPONENT");
		setModeBackground();
		soundEnabled =  PlayerPrefs.GetInt("GameSound",1);	
		btnwidth = Screen.width/6;
		btnheight = btnwidth / 3;
		int totalCoins = PlayerPrefs.GetInt("TotalCoins",0);
		if(totalCoins >= 1000)
			select_multi_online = select_multi_online_enabled;
		else{
			select_multi_online = select_multi_online_disabled;
		}
		totalcoins.GetComponent<GUIText>().text = Language.Get("TOTAL_CASH") + ": "+totalCoins;
		setBackPosition();
	
	}

	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			backButtonClicked ();
		}
	}
	
	public void  setGameTypeNames (){

		multiplayer_GO.SetActive(true);
		multi_offline_text.GetComponent<GUIText>().text = Language.Get("HOST_GAME");
		multi_online_text.GetComponent<GUIText>().text = Language.Get("JOIN_GAME");
	}
	
	/// <summary>
	/// Uppercases the first character and keeps the rest unchanged: "join" becomes "Join" and a
	/// one-character string becomes just its uppercase letter. An empty string throws because
	/// str[0] does not exist.
	/// </summary>
	public String  getStringInFormat ( String str  ){
		String first_letter = (str[0] + string.Empty);
		first_letter = first_letter.ToUpper() + string.Empty;
		return (first_letter) + str.Substring(1,str.Length-1);
	}
	
	public void setModeBackground(){
		// Rect is a struct, so the inset is copied, edited and assigned back. At 1280x720 it
		// becomes x -768, y -100.8, width 1536, height 86.4, which reaches past both screen edges.
		Rect inset = row_texture.GetComponent<GUITexture>().pixelInset;
		inset.x = -Screen.width * 0.6f;
		inset.y = -Screen.height * 0.14f; 
		inset.width = Screen.width*1.2f;
		inset.height = Screen.height * 0.12f; 
		row_texture.GetComponent<GUITexture>().pixelInset = inset;
	}
	
	public void setBackPosition(){
		int backWidth = Screen.width / 6;
		int heightValue = Screen.height /12;
		back_text.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.0225f);
		back_text.GetComponent<GUIText>().text = Language.Get("BACK");
		// At 1280x720 this backing is 213 by 66 pixels.
		back_back.GetComponent<GUITexture>().pixelInset = new Rect (0, 0, backWidth, 1.1f * heightValue);	
	}

	public void  backButtonClicked(){
		// Works whether or not a tagged object exists and whether or not a connection is open.
		// Escape reaches here without the click sound that the OnGUI button plays.
		GameObject multiPlayer_GO = GameObject.FindGameObjectWithTag("MultiPlayer_GO");
		if(multiPlayer_GO != null)
			Destroy(multiPlayer_GO);
		if (Network.peerType != NetworkPeerType.Disconnected) 
			Network.Disconnect();
		PlayerPrefs.SetString("LoadLevel","SelectGameType");
		Application.LoadLevel("Loading");
	}
	
	public void playClickSound(){
		if(soundEnabled == 1){
			AudioSource audio = GetComponent<AudioSource>();
			audio.Play();
		}
	}
	
		
	
	public void OnGUI  ( ){
		
		// A clear background colour hides the button's frame, so only empty_texture is drawn over
		// the back graphics.
		GUI.backgroundColor = Color.clear;
		int btn_width = Screen.width / 6;
		// btn_width/3 is integer division done before the float conversion: 213 gives 71, so the
		// button is 106.5 pixels tall.
		float btn_height = btn_width / 3;
		// Placed at a fifth of a button width from the left, with its top 10% of the height plus
		// width/24 above the bottom.
		if(GUI.Button(new Rect(btn_width/5, (Screen.height * 0.9f) - Screen.width/24, btn_width, (1.5f*btn_height)), empty_texture)){	
			playClickSound();
			backButtonClicked();
		}	
	}
}
