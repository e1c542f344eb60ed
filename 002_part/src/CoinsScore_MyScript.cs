/*
 * Counts the coins collected during a run and shows the count as "Coins: N" in this object's
 * GUIText while the car is alive. AddCointCount adds one and restarts the pickup sound, and does
 * nothing once the car's death flag is set. Start finds the car tagged "Car", sizes the text and
 * resets the count to 0.
 */
using UnityEngine;
using System;

[Serializable]
[AddComponentMenu("Assests/Scripts/CoinsScore_MyScript")]
public class CoinsScore_MyScript : MonoBehaviour
{
	public CarControl_MyScript carControlScript;
	
	public void AddCointCount()
    {
		 if(carControlScript.death) return;
		 
		 coins_count++;
		
		// Stopping first makes every pickup play the sound from its start.
		if(GetComponent<AudioSource>().isPlaying)
			GetComponent<AudioSource>().Stop();
				
		GetComponent<AudioSource>().Play();
	}
	
	// Use this for initialization
	public void Start ()
    {
		GameObject carGO = GameObject.FindGameObjectWithTag("Car" );
		
        if (carGO == null)
            Debug.LogError("No Game Object found with tag player");

        carControlScript = carGO.GetComponent<CarControl_MyScript>();

        // The font size scales with the screen width; for example, a screen 1080 px wide gives 32.
        GetComponent<GUIText>().fontSize = (int)(0.03f * Screen.width);
		// instance is a per-object field that points at this object and is cleared again in
		// OnDestroy.
		instance = this;
		coins_count=0;
	}
	
	 // Update is called once per frame
    public void Update()
    {
		if(carControlScript.death)
		GetComponent<GUIText>().enabled = false;
		else
		{
			GetComponent<GUIText>().enabled = true;
			GetComponent<GUIText>().text = "Coins: " + coins_count;		
		}
    }
	
	public void OnDestroy()
    {
        instance = null;
    }
	
	public CoinsScore_MyScript instance;
	public int coins_count;
}
