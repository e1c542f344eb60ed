/*
 * Builds the high-score key from the saved game mode, drive direction and atmosphere. It then
 * spawns and activates a scoreboard copy that shows the result for that key, asks the player car
 * to set up its camera and share object, and removes this object after two seconds.
 */
using UnityEngine;
using System;


[System.Serializable]
public class ShowGameOverObject : MonoBehaviour {
	public GameObject gameover_GO ;
	
	void  Start (){
		// With the defaults the key is "Endless_2_Day_Highscore".
		String scoreKey = ( PlayerPrefs.GetString ("GameMode","Endless") ) + "_" +
			( PlayerPrefs.GetInt("DriveDirections" , 2) ) + "_" +
				( PlayerPrefs.GetString ( "Atmosphere", "Day" ) ) + 
					"_Highscore";
		
		GameObject scoreBoard_GO =  Instantiate ( gameover_GO , new Vector3 ( 66 , 0.4761617f , 8.419454f) , Quaternion.identity ) ;
		scoreBoard_GO.SetActive(true);
		
		GameOver_ScoreBoard gameover_Script = scoreBoard_GO.GetComponent<GameOver_ScoreBoard>() ;
		gameover_Script.GetAndShowResult(scoreKey);
		
		GameObject playerGo = GameObject.FindGameObjectWithTag ( "Player" );
		PlayerCar_MyScript playerCar_Script = playerGo.GetComponent<PlayerCar_MyScript>() ;
		playerCar_Script.createCameraAndShareGameObject();
		
		Destroy (gameObject, 2) ;
	}
	
	
}
