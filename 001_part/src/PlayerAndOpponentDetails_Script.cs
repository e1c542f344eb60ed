using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "you against your opponent" panel RandomMatchmaker shows once the race can start, with the
/// opponent's details and the game mode ("Online" with a real opponent, "Offline" after the wait
/// ran out). After a few seconds it starts the race through RandomMatchmaker.startGame.
/// </summary>
[System.Serializable]
public class PlayerAndOpponentDetails_Script : MonoBehaviour {

	public string gameMode = "Online";
	public string opponentIconUrl = "None";
	public string opponentName = "None";
	public string opponentPlatform = "None";
	public Text playerName_text;
	public Text opponentName_text;
	public GameObject randomMatchmaker_GO;
	private float SHOW_TIME = 3f;

	// Start, not OnEnable: RandomMatchmaker sets gameMode just after it activates the panel.
	void Start(){
		playerName_text.text = PlayerPrefs.GetString("PlayerDisplayName", Language.Get("YOU"));
		if(gameMode == "Online" && opponentName != "None"){
			opponentName_text.text = opponentName;
		}else{
			opponentName_text.text = Language.Get("OPPONENT");
		}
		Invoke("startRace", SHOW_TIME);
	}

	void startRace(){
		gameObject.SetActive(false);
		randomMatchmaker_GO.SendMessage("startGame");
	}
}
