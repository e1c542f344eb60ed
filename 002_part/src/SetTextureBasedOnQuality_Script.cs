/*
 * Swaps this mesh's main texture for a low-resolution one when GameQuality is Low or unset; any
 * other value keeps the scene texture.
 */
using UnityEngine;

[System.Serializable]
public class SetTextureBasedOnQuality_Script : MonoBehaviour {

	public Texture lowResolution_Texture;
	public void Start ()
	{
		if(PlayerPrefs.GetString("GameQuality","Low") == "Low")
			gameObject.GetComponent<MeshRenderer>().material.mainTexture = lowResolution_Texture;
	}
	public void Main(){}
}
