/*
 * Keeps its object alive across scene loads, so the music continues from scene to scene.
 */
using UnityEngine;

[System.Serializable]
public class MenuMusic : MonoBehaviour{
	
	public float currentMusicTime;
	
	public MenuMusic(){}
	
	public void Start (){
		
		DontDestroyOnLoad(gameObject);
	}
}
