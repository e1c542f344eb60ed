/*
 * When GameQuality is Low or unset, gives this mesh's first two materials low-resolution textures.
 * The second field goes to slot 0 and the first to slot 1, so the renderer needs at least two
 * materials.
 */
using UnityEngine;

[System.Serializable]
public class SetTextureDoubleBasedOnQuality_Script : MonoBehaviour {

	public Texture lowResolution_Texture1;
	public Texture lowResolution_Texture2;
	public void Start ()
	{
		if(PlayerPrefs.GetString("GameQuality","Low") == "Low")
		{
			gameObject.GetComponent<MeshRenderer>().materials[0].mainTexture = lowResolution_Texture2;
			gameObject.GetComponent<MeshRenderer>().materials[1].mainTexture = lowResolution_Texture1;
		}
	}
	public void Main(){}
}
