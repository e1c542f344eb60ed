/*
 * Shows the localized lost-criminal message with its first letter upper-cased in a text and shadow
 * pair. It slides the label right for two seconds, keeps it moving right after that, and destroys
 * the object after four seconds.
 */
using UnityEngine;

[System.Serializable]
public class ShowTheifMissedText : MonoBehaviour {
	public GameObject text ;
	public GameObject textshadow ;
	private float showTime  = 0;
	
	void  Start (){
		text.GetComponent<GUIText>().text = getStringInFormat();
		textshadow.GetComponent<GUIText>().text = getStringInFormat();
		
		text.GetComponent<GUIText>().fontSize = (int)( 0.08f * Screen.height );
		textshadow.GetComponent<GUIText>().fontSize = (int)( 0.08f * Screen.height );
		
		Destroy ( gameObject , 4 ) ;
		showTime = Time.realtimeSinceStartup + 2;
	}

	virtual public string getStringInFormat(){
		string str = Language.Get("CRIMINAL_LOST");
		// Splits off the first character to upper-case it, so "lost" becomes "Lost"; the localized
		// string needs at least one character.
		string formatted = str [0] + "";
		formatted = formatted.ToUpper ();
		return formatted + str.Substring (1, str.Length - 1);
	}
	
	void  Update (){
		// Moves 0.05 per frame, stopping at x 0.5 during the first two seconds and resuming after
		// that.
		if( transform.position.x < 0.5f && showTime > Time.realtimeSinceStartup ){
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
