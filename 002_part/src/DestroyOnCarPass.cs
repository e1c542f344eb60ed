/*
 * Destroys its object once the camera is 20 units past it on z; objects named
 * "BombExplosion(Clone)" also play their blast sound at start when GameSound is 1.
 */
using UnityEngine;

[System.Serializable]
public class DestroyOnCarPass : MonoBehaviour
{
	private GameObject camera_obj;
	public AudioSource blastSound;

	public virtual void Start()
	{
		if(PlayerPrefs.GetInt("GameSound", 1) == 1 && this.gameObject.name == "BombExplosion(Clone)")
			blastSound.Play();
		
		camera_obj = GameObject.FindGameObjectWithTag("MainCamera");
	}

	public virtual void Update()
	{
		if (camera_obj.transform.position.z > (transform.position.z + 20))
		{
			Object.Destroy(gameObject);
		}
	}
}
