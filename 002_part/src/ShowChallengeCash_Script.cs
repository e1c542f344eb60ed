/*
 * Shows the challenge cash prize in a text and shadow pair, slides it right for two seconds, then
 * keeps sliding it right until the object destroys itself after four seconds.
 */
using UnityEngine;

using System;

[System.Serializable]
public class ShowChallengeCash_Script : MonoBehaviour {
	public GameObject text ;
	public GameObject textshadow ;
	private float showTime  = 0;
	
	void  Start (){
		// Prize is 250 per saved Challenge_Distance; the default 1 gives 250, and 3 gives 750.
		var challengeCash = 10 * 25 * PlayerPrefs.GetInt("Challenge_Distance", 1);
		
		text.GetComponent<GUIText>().text = Language.Get("CASH_PRIZE") + ": " + challengeCash + " $ ";
		textshadow.GetComponent<GUIText>().text = Language.Get("CASH_PRIZE") + ": " + challengeCash + " $ ";
		
		text.GetComponent<GUIText>().fontSize = (int)( 0.08f * Screen.height );
		textshadow.GetComponent<GUIText>().fontSize = (int)( 0.08f * Screen.height );
		
		Destroy ( gameObject , 4 ) ;
		showTime = Time.realtimeSinceStartup + 2;
	}
	
	void  Update (){
		// The movement is 0.05 per frame rather than per second, so the slide speed depends on
		// frame rate; while still inside the first two seconds, the movement stops once x reaches
		// 0.5.
		if( transform.position.x < 0.5 && showTime > Time.realtimeSinceStartup ){
			Vector3 pos = transform.position;
			pos.x += 0.05f ;
			transform.position = pos;
		}
		else if( showTime < Time.realtimeSinceStartup ){
			Vector3 pos = transform.position;
			pos.x += 0.05f ;
			transform.position = pos;
		}
	}
}
