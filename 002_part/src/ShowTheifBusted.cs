/*
 * Shows a localized capture message in a text and shadow pair. Each enable restarts a two-second
 * slide-in window and schedules deactivation after four seconds, so the same object can be shown
 * again by re-enabling it.
 */
using UnityEngine;

[System.Serializable]
public class ShowTheifBusted : MonoBehaviour {
	public GameObject text ;
	public GameObject textshadow ;
	private float showTime  = 0;
	
	void  Start (){
		text.GetComponent<GUIText>().text = Language.Get("CAPTURED");
		textshadow.GetComponent<GUIText>().text = Language.Get("CAPTURED");
		
		text.GetComponent<GUIText>().fontSize = (int)( 0.08f * Screen.height );
		textshadow.GetComponent<GUIText>().fontSize = (int)( 0.08f * Screen.height );
	}

	/// <summary>
	/// OnEnable runs before Start on first activation and again on every re-enable, so the timing
	/// resets per showing while the text is set only once.
	/// </summary>
	void OnEnable(){
		showTime = Time.realtimeSinceStartup + 2;
		Invoke("Deactive", 4f);
	}

	void Deactive () {
		gameObject.SetActive(false);
	}
	
	void  Update (){
		// The label moves right until x is 0.5 during the window, then keeps moving right until it
		// is deactivated.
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
