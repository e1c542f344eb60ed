/*
 * Controls the Android home-screen leaderboard button. It connects to Google Play on wake. On the
 * first frame it sees a connected state, it swaps the button sprite and saves the player's icon
 * URL and display name to prefs, where Leaderboard_Avatar_Script reads them. Tapping calls
 * leaderboardButtonClicked, which opens the leaderboards UI. On destroy it zeroes
 * "<GameMode>_Highscore_CurrentGame" and disconnects if a connection was seen.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderBoard_Andorid_Script_Home : MonoBehaviour {

	public Sprite leaderboard_img_enabled;
	public Image leaderboard_img;

	string gameMode;
	/// <summary>
	/// Becomes true once a connected state is seen. It makes Update act only once and tells
	/// OnDestroy to disconnect.
	/// </summary>
	bool status;

	public void Awake(){
		SA_Singleton<GooglePlayConnection>.instance.connect();
	}

	public void Start () {
		string gameMode = PlayerPrefs.GetString ("GameMode", "Endless");
		this.gameMode = gameMode+"_"+"Highscore";
	}

	public void enableLeaderboard(){
		PlayerPrefs.SetInt("leaderboard_enabled", 1);
		SA_Singleton<GooglePlayConnection>.instance.connect();
	}

	public void Update(){
		
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED && status == false){
			status = true;

			leaderboard_img.sprite = leaderboard_img_enabled;
			savePlayerIconUrl();

		}
	}

	public void savePlayerIconUrl(){
		GooglePlayerTemplate player = SA_Singleton<GooglePlayManager>.instance.player;
		string iconUrl = player.iconImageUrl;

		string playerName = player.name;

		PlayerPrefs.SetString("GooglePlayerIconUrl", iconUrl);
		PlayerPrefs.SetString("PlayerDisplayName", playerName);
	}

	/// <summary>
	/// Writes the texture as a PNG to a fixed external-storage folder, creating the folder first
	/// and deleting any file of the same name.
	/// </summary>
	private void SaveTextureToFile(Texture2D texture, string filename){
		string path = "/sdcard/DranoNia/";
		if(!System.IO.Directory.Exists(path)){
			System.IO.Directory.CreateDirectory(path);
		}
		
		if(System.IO.File.Exists(path + filename)){
			System.IO.File.Delete(path + filename);
		}
		
		byte[] bytes;
		Texture2D savedImg = new Texture2D(50, 50, TextureFormat.PVRTC_RGBA4, false);
		
		savedImg = texture;
		savedImg.Apply();
		bytes = savedImg.EncodeToPNG();
		System.IO.File.WriteAllBytes(path + filename, bytes);
	}

	public void leaderboardButtonClicked(){
		showLeaderBoardUI();
	}

	private void showLeaderBoardUI(){
		SA_Singleton<GooglePlayManager>.instance.ShowLeaderBoardsUI ();
	}

	void OnDestroy(){
		PlayerPrefs.SetInt (this.gameMode + "_CurrentGame", 0);
		
		if(status){
			SA_Singleton<GooglePlayConnection>.instance.disconnect();
		}
	}
}
