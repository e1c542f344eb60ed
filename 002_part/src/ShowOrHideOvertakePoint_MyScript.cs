/*
 * Floats a score label above a hit point or above the player car. showOvertakePoint puts the
 * current overtake combo score just above a world point, and showComboPoint puts a fixed 5000 well
 * above the player car. Either call restores full alpha and sets showPoint. LateUpdate then raises
 * the label, fades it and grows its font until it is nearly transparent, and then deactivates the
 * object. Start must run first to set sizes, colors, camera and scoreboard. In Challenge, OneOnOne
 * and PoliceChase modes the object destroys itself instead.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Scripts/Destroy Timer Script")]
public class ShowOrHideOvertakePoint_MyScript : MonoBehaviour {
	public MainScoreBoard_MyScript score_script ;
	public Camera maincamera ;
	public GameObject car ;
	
	private Color overtakePoint_Color = new Color();
	private Color comboPoint_Color = new Color();
	public GUIText tm ;
	
	public bool showPoint ;
	
	private Vector3 collisionPosition = Vector3.zero ;
	private string comboScore ;
	private int normalSize , comboSize ;
	
	void  Start (){
		// Sizes follow screen height; at 1080 pixels normal is 32 and combo is 35.
		normalSize = (int)(0.03f*Screen.height);
		comboSize = (int)(0.033f*Screen.height);
		maincamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
	
		tm = gameObject.GetComponent<GUIText>();
		
		if(CarControl_MyScript.carControl_Instance.gameMode == "Challenge" || CarControl_MyScript.carControl_Instance.gameMode == "OneOnOne"
			|| CarControl_MyScript.carControl_Instance.gameMode == "PoliceChase"){
			Destroy(gameObject);
			return ;
		}
	
		overtakePoint_Color.r = 255/255f;
		overtakePoint_Color.g = 216/255f;
		overtakePoint_Color.b = 0/255f;
		overtakePoint_Color.a = 1;
		
		comboPoint_Color.r = 105/255f;
		comboPoint_Color.g = 182/255f;
		comboPoint_Color.b = 68/255f;
		comboPoint_Color.a = 1;
		
		GameObject sb_GO = GameObject.FindGameObjectWithTag ( "ScoreBoard" );
		score_script = sb_GO.GetComponent<MainScoreBoard_MyScript>();
	}
	
	public void  showOvertakePoint ( Vector3 overtakePoint_Position ){
		tm.fontSize = normalSize ;
		
		// GUIText positions are in viewport space, so the world point is converted there; adding
		// 0.07 lifts the label slightly above it.
		collisionPosition = maincamera.WorldToViewportPoint ( overtakePoint_Position );
		collisionPosition.y = collisionPosition.y + 0.07f ;
		tm.transform.position = collisionPosition ;
	
		// The combo score is captured at call time, so later score changes do not alter the label
		// while it fades.
		comboScore = "" + score_script.overtakeComboScore ;
		tm.color = overtakePoint_Color ;
		
		if( CarControl_MyScript.carControl_Instance.gameSound == 0 ){
			GetComponent<AudioSource>().mute = true ;
		}
		
		var tempColor = tm.color ;
		
		tempColor.a = 1 ;
		tm.color = tempColor ;
		
		showPoint = true ;
	}
	
	public void  showComboPoint (){
		tm.fontSize = comboSize ;
		
		collisionPosition = maincamera.WorldToViewportPoint ( CarControl_MyScript.carControl_Instance.playerCar_Transform.position );
		collisionPosition.y = collisionPosition.y + 0.52f ;
		collisionPosition.z = collisionPosition.z + 10 ;
		tm.transform.position = collisionPosition ;
		
		comboScore = "5000" ;
		tm.color = comboPoint_Color ;
		
		if( CarControl_MyScript.carControl_Instance.gameSound == 0 ){
			GetComponent<AudioSource>().mute = true ;
		}
		
		var tempColor = tm.color ;
		
		tempColor.a = 1 ;
		tm.color = tempColor ;
		
		showPoint = true ;
	}
	
	void  LateUpdate (){
		if( showPoint ){
			tm.text = "+" + comboScore ;
			Vector3 tempPosition = tm.transform.position ;
			tempPosition.y += 0.002f ;
			tm.transform.position = tempPosition ;
			
			// Alpha falls by 2 per second, so from 1 down to the 0.1 cutoff takes about 0.45
			// seconds.
			var tempAlpha = tm.color.a - ( 2 * Time.deltaTime ) ;
			
			var tempColor = tm.color ;
			tempColor.a = tempAlpha ;
			tm.color = tempColor ;
			
			tm.fontSize += 1 ;
			
			if(tm.color.a <= 0.1f ){
				showPoint = false ;
				// The object is deactivated rather than destroyed, so a later show call can reuse
				// it.
				gameObject.SetActive(false);
			}
		}

	}
}
