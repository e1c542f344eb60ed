/*
 * Offers a second chance after a crash. On wake it spawns the ad, status and backdrop prefabs, and
 * OnGUI draws two image buttons: Yes plays a rewarded video, and No builds the game-over
 * scoreboard. LateUpdate checks every frame for an object tagged AdShown_Pending. Once none
 * exists, it resets the car and traffic, then destroys itself along with the ad and backdrop
 * copies.
 */
using UnityEngine;
using UnityEngine.Advertisements;

[System.Serializable]
public class ExtraLife_Script : MonoBehaviour {

	public Texture repair_yes;
	public Texture repair_no;
	public string gametype;
	public GameObject unityAds_GO;
	public GameObject gameover_GO;
	public GameObject adsStatus_GO;

	public GameObject unityAdObject_Temp;

	public GameObject transparent_back;
	public GameObject transparent_backTemp;

	public void Awake () {
		// The ad and backdrop copies are kept in fields so that LateUpdate and showGameOverScreen
		// can destroy them later.
		this.unityAdObject_Temp = Instantiate(unityAds_GO,Vector3.zero,Quaternion.identity);
		Instantiate(adsStatus_GO,Vector3.zero,Quaternion.identity);
		this.transparent_backTemp = Instantiate(transparent_back,Vector3.zero,Quaternion.identity);
	}
	
	public void LateUpdate (){
		if(GameObject.FindGameObjectWithTag("AdShown_Pending") == null){
			this.recreateAllObjects();
			Destroy(this.unityAdObject_Temp);
			Destroy(this.transparent_backTemp);
			Destroy(this.gameObject);
		}
	}

	public void recreateAllObjects (){
		
		GameObject car = GameObject.FindGameObjectWithTag("Car");
		CarControl_MyScript carScript = car.GetComponent<CarControl_MyScript>();
		carScript.releaseCar();
		carScript.resetGame();
		
		// The old traffic is switched off, not destroyed: the creator's pool reuses these cars.
		GameObject[] gos = GameObject.FindGameObjectsWithTag("Traffic");
		for (  var i = 0; i < gos.Length; i++ )
			gos[i].SetActive(false);
			
		GameObject create_traffic_object = GameObject.FindGameObjectWithTag("CreateTraffic");
		CreateNewTrafficObject traffic_script = create_traffic_object.GetComponent<CreateNewTrafficObject>();
		traffic_script.createFirstTrafficCars();
	}

	public void showGameOverScreen (){
		// The scoreboard is spawned at a fixed world position, and gametype is handed on to
		// GetAndShowResult.
		GameObject scoreBoard_GO = Instantiate(gameover_GO,new Vector3(66,0.4761617f,8.419454f),Quaternion.identity);
		GameOver_ScoreBoard gameover_Script = scoreBoard_GO.GetComponent<GameOver_ScoreBoard>();
		gameover_Script.GetAndShowResult(gametype);
		
		GameObject player_object = GameObject.FindGameObjectWithTag("Player");
		PlayerCar_MyScript playerCar_Script = player_object.GetComponent<PlayerCar_MyScript>();
		playerCar_Script.createCameraAndShareGameObject();
		Destroy(this.transparent_backTemp);
		Destroy(this.gameObject);
	}

	/// <summary>
	/// Shows the rewarded video; once it has been watched the status object goes, and LateUpdate
	/// brings the car back.
	/// </summary>
	public void showAd (){
		Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = result => {
			if(result == ShowResult.Finished)
				Destroy(GameObject.FindGameObjectWithTag("AdShown_Pending"));
		} });
	}

	
	public void OnGUI (){
		GUI.backgroundColor = Color.clear;
		
		// Both buttons are squares one eighth of the screen width, centred vertically, with a
		// quarter-unit gap on each side of the middle. With integer division at 800x600, unit is
		// 100, Yes sits at x 275, No at x 425, and both at y 250.
		var unit = Screen.width/8;
		if(GUI.Button(new Rect(Screen.width/2 - unit - unit/4,Screen.height/2 - unit/2,unit,unit), repair_yes))
		showAd();
		
		if(GUI.Button(new Rect(Screen.width/2 + unit/4,Screen.height/2 - unit/2,unit,unit), repair_no))
		showGameOverScreen();
	}
}
