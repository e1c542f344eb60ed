/*
 * Opens the app's store page when the object starts, once per scene load.
 */
using UnityEngine;

[System.Serializable]
public class IOSAppUrl : MonoBehaviour{
	
	public IOSAppUrl(){}
	
	public void Start(){
		
		Application.OpenURL("https://itunes.apple.com/app/sr-ultimate-traffic-racer/idYOUR_APP_ID");
		
		
	}
}
