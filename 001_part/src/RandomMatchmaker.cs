/*
 * Runs Photon matchmaking for a two-player race. It connects to a region picked from a saved
 * preference and joins a random room. If that fails it retries once in the other region, and after
 * a second failure it creates its own two-player room as host. The callbacks set
 * realOpponentFound, gameCreated and gameStarted, and Update reads these flags to fill the
 * opponent details. If no opponent arrives within 25 seconds, Update drops the connection and
 * startGame falls back to an offline level.
 */
using UnityEngine;
using Photon;
using UnityEngine.UI;

public class RandomMatchmaker : Photon.PunBehaviour {

	private PhotonView myPhotonView;
	private GameObject player_GO;
	private bool hostPlayer = false;
	public GameObject  ditanceBar_GO;
	public Text waitingText;
	public GameObject onlineScreen_GO;
	public GameObject createRoadBlocks_GO;
	private VehicleController_OnlineScript vehicleScript;
	public PlayerAndOpponentDetails_Script playerAndOpponentScript;
	public OnlineOpponentIcon onlineOpponentIconScript;
	public GameObject back_Btn;
	private bool searchedForRoom = false;
	private string currentServerName;
	private string VERSION_NUMBER = "1.0";
	private string VERSION_NAME = "XTREMERACING_";
	private bool realOpponentFound = false;
	private bool gameStarted = false;
	public string opponentName="None";
	public string opponentIconUrl="None";
	private bool gameCreated = false;
	public GameObject playerAndOpponentDetails_GO;
	public GameObject waiting_GO;
	public GameObject inputControls_GO;
	public GameObject speed_GO;
	public GameObject topBack_GO;
	

	void  Start (){
		// A value of -1 is Unity's SleepTimeout.NeverSleep, which keeps the screen on while
		// waiting for an opponent.
		Screen.sleepTimeout= -1;
		// "Google", the default when the key is missing, tries Asia first, and any other value
		// tries US first. OnPhotonRandomJoinFailed swaps to the other region for its single retry.
		if(PlayerPrefs.GetString ("AndroidMode","Google") == "Google"){
			currentServerName = "Asia";
			PhotonNetwork.ConnectToRegion(CloudRegionCode.asia,VERSION_NAME+VERSION_NUMBER);
		}else{
			currentServerName = "US";
			PhotonNetwork.ConnectToRegion(CloudRegionCode.us,VERSION_NAME+VERSION_NUMBER);
		}
		
		Debug.Log("ServerName= "+PhotonNetwork.ServerAddress);
		waitingText.text = Language.Get("CONNECTING")+" ...";
	}
	
	
	
	public override void OnJoinedLobby() {
		
		Debug.Log("JoinRandom");
		PhotonNetwork.JoinRandomRoom();
	}

	void Update () {

		// This is the timeout path. realOpponentFound stays false, so startGame later takes its
		// offline branch. Setting gameStarted stops the polling block below from ever running.
		if(Time.timeSinceLevelLoad>25 && !realOpponentFound && PhotonNetwork.connected){
			PhotonNetwork.Disconnect();
			waitingText.text = Language.Get("WAITING_FOR_OPPONENT")+" ...";
			gameCreated = true;
			gameStarted = true;
			playerAndOpponentDetails_GO.SetActive(true);
			playerAndOpponentScript.gameMode = "Offline";


		}

		// Between room join and race start, this polls every frame for the car tagged OpponentCar.
		// Details are copied into both UI scripts only once its NetworkPlayerMove reports a first
		// update, and setting gameStarted then ends the polling.
		if(gameCreated && !gameStarted){
			GameObject gameObj = GameObject.FindGameObjectWithTag("OpponentCar");
			if(gameObj!= null){
				NetworkPlayerMove opponentMove = gameObj.GetComponent<NetworkPlayerMove>();
				if(opponentMove != null && opponentMove.receiveFirstUpdate){
				onlineOpponentIconScript.opponentIconUrl  = opponentMove.opponentIconUrl;
				playerAndOpponentScript.opponentIconUrl  = opponentMove.opponentIconUrl;

				onlineOpponentIconScript.opponentName  = opponentMove.opponentName;
				playerAndOpponentScript.opponentName  = opponentMove.opponentName;

				onlineOpponentIconScript.opponentPlatform  = opponentMove.opponentPlatform;
				playerAndOpponentScript.opponentPlatform  = opponentMove.opponentPlatform;
				playerAndOpponentDetails_GO.SetActive(true);
				playerAndOpponentScript.gameMode = "Online";
				gameStarted = true;
			
					
				}
			}


		}

	}
	
	public override void OnConnectedToMaster() {
		PhotonNetwork.JoinRandomRoom();
	}

	/// <summary>
	/// Only the room's creator reacts here. A player who joins an existing room sets the same flags
	/// in OnJoinedRoom instead.
	/// </summary>
	public override void OnPhotonPlayerConnected(PhotonPlayer newPlayer) {

		if(hostPlayer){
			realOpponentFound = true;
			waitingText.text = Language.Get("WAITING_FOR_OPPONENT")+" ...";
			gameCreated = true;



		}


		base.OnPhotonPlayerConnected(newPlayer);
	}

	/// <summary>
	/// On the first failure, the client reconnects to the other region, and OnConnectedToMaster or
	/// OnJoinedLobby then retries JoinRandomRoom. On the second failure it becomes host and opens a
	/// visible room limited to two players.
	/// </summary>
	public void OnPhotonRandomJoinFailed() {
		if(!searchedForRoom){
			PhotonNetwork.Disconnect();
			if(PlayerPrefs.GetString ("AndroidMode","Google") == "Google"){
				PhotonNetwork.ConnectToRegion(CloudRegionCode.us,VERSION_NAME+VERSION_NUMBER);
			}else{
				PhotonNetwork.ConnectToRegion(CloudRegionCode.asia,VERSION_NAME+VERSION_NUMBER);
			}
			Debug.Log("ServerName= "+PhotonNetwork.ServerAddress);
			searchedForRoom = true;
		}else{
			hostPlayer = true;
			// The int overload of Random.Range excludes its upper bound, so the suffix runs from 0
			// to 9999998.
			int roomNumber = Random.Range(0,9999999);
			RoomOptions roomOptions = new RoomOptions() { isVisible = true, maxPlayers = 2 };
			PhotonNetwork.JoinOrCreateRoom("RacerRoom_"+roomNumber, roomOptions, TypedLobby.Default);
			Debug.Log("ServerName= "+PhotonNetwork.ServerAddress);
		}
	}

	public override void OnJoinedRoom() {

		// The prefab name comes from the saved car. The default "Cenzo_CR200", for example, gives
		// "PlayerCar_Cenzo_CR200", and PhotonNetwork.Instantiate spawns that prefab for every
		// client in the room.
		string vehicleName = PlayerPrefs.GetString("SelectedCar","Cenzo_CR200");
		vehicleName = "PlayerCar_" +vehicleName;
		player_GO = PhotonNetwork.Instantiate(vehicleName, new Vector3(51.47f,-1.33f,-5.357143f), Quaternion.identity, 0);
		player_GO.tag = "Car";
		waitingText.text = Language.Get("SEARCHING_FOR_OPPONENT")+" ...  ( v"+VERSION_NUMBER+" )";
		vehicleScript = player_GO.GetComponent<VehicleController_OnlineScript>();
		onlineScreen_GO.SetActive(true);

		// A non-host has joined a room that someone else created, so an opponent is already
		// present.
		if(!hostPlayer){
			realOpponentFound = true;
			waitingText.text = Language.Get("WAITING_FOR_OPPONENT")+" ...";
			gameCreated = true;

		
		}


		myPhotonView = player_GO.GetComponent<PhotonView>();
		player_GO.GetComponent<Rigidbody>().interpolation = RigidbodyInterpolation.None;

	}



	public void startGame(){

		// Online, the race starts and the bet is charged. Without a real opponent, settings are
		// written to PlayerPrefs and the PlayGame scene is loaded in offline mode.
		if(realOpponentFound ){
			waitingText.text = Language.Get("WAITING_FOR_OPPONENT")+" ...";
			back_Btn.SetActive(false);
			if(hostPlayer){
				createRoadBlocks_GO.SetActive(true);
			}
			vehicleScript.opponentFound();
			createRoadBlocks_GO.SetActive(true);
			deductBetCoins();
			ditanceBar_GO.SetActive(true);

		}else{
			PlayerPrefs.SetInt("DriveDirections",1);
			PlayerPrefs.SetString("GameMode","OneOnOne");
			PlayerPrefs.SetString("Atmosphere","Day");
			PlayerPrefs.SetInt("DailyBonus",0);
			PlayerPrefs.SetString("GameType","Offline");
			Application.LoadLevel("PlayGame");
		}
	}

	/// <summary>
	/// The bet is subtracted from the saved coin total. For example, 500 coins with a bet of 100
	/// leaves 400.
	/// </summary>
	void deductBetCoins(){
		int coins = PlayerPrefs.GetInt("TotalCoins",0);
		coins = coins -PlayerPrefs.GetInt("BetAmount",0);
		PlayerPrefs.SetInt("TotalCoins",coins);
	}


	public override void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer) {
		// A game-over window is shown only if neither side has won yet, so a departure after the
		// finish does not interrupt the result.
		if(!vehicleScript.opponentWon && !vehicleScript.playerWon){
			Debug.Log("Opponent disconnected:Gameover");
			vehicleScript.showGameOverWindow(true,false,false,false);
		}

		if(playerAndOpponentDetails_GO.activeInHierarchy){
			playerAndOpponentScript = null;
			playerAndOpponentDetails_GO.SetActive(false);
		}

		if(waiting_GO.activeInHierarchy){
			waiting_GO.SetActive(false);
			inputControls_GO.SetActive(false);
			speed_GO.SetActive(false);
			topBack_GO.SetActive(false);
		}

		// Disconnecting here also raises OnDisconnectedFromPhoton, which runs its own cleanup when
		// realOpponentFound is set.
		PhotonNetwork.Disconnect();
		base.OnPhotonPlayerDisconnected(otherPlayer);
	}

	public virtual void OnConnectionFail(DisconnectCause cause) {
		// The window appears only if a car was spawned and the opponent had joined. Otherwise the
		// failure is just logged.
		if(vehicleScript!=null && vehicleScript.opponentJoined){
			Debug.Log("Connection failed: GameOver");
			vehicleScript.showGameOverWindow(false,true,false,false);
		}


		Debug.Log("Connection failed: "+cause);
		
		base.OnConnectionFail(cause);
	}

	
	public virtual void OnDisconnectedFromPhoton() {

		// vehicleScript is null when the disconnect happens before any room was joined, such as
		// the 25-second timeout, so no game-over window is shown then.
		if(vehicleScript!=null && realOpponentFound){
			Debug.Log("You got disconnected:Gameover");
			vehicleScript.showGameOverWindow(false,true,false,false);

			if(playerAndOpponentDetails_GO.activeInHierarchy){
				playerAndOpponentScript = null;
				playerAndOpponentDetails_GO.SetActive(false);
			}
			
			if(waiting_GO.activeInHierarchy){
				waiting_GO.SetActive(false);
				inputControls_GO.SetActive(false);
				speed_GO.SetActive(false);
				topBack_GO.SetActive(false);
			}

		}

		Debug.Log("Disconnected from photon: ");
		base.OnDisconnectedFromPhoton();
	}

	public virtual void OnFailedToConnectToPhoton(DisconnectCause cause) {

		Debug.Log("Failed to connect photo: "+cause);
		base.OnFailedToConnectToPhoton(cause);
	}



	public void backButtonClicked(){
		// The "CarUpgrade" target is stored under LoadLevel before the Loading scene is opened.
		PlayerPrefs.SetString("LoadLevel","CarUpgrade");
		Application.LoadLevel("Loading");
	}

	public void OnApplicationPause(){
		
		// Pausing the app drops the connection, and the resulting disconnect callback ends any
		// match in progress.
		if(PhotonNetwork.connected){
			PhotonNetwork.Disconnect();
		}
		
	}

	void OnDestroy(){
		
		// Leaving the scene closes the connection so that it does not outlive this matchmaker.
		if(PhotonNetwork.connected){
			PhotonNetwork.Disconnect();
		}
	}

}
