/*
 * When the camera gets 0.15 units beyond this border piece on z, it has the CreateLeftBorder on
 * the LeftBorder-tagged object make a new piece and then destroys itself, so each piece spawns the
 * next.
 */
using UnityEngine;

[System.Serializable]
public class DestroyLeftBorderOnCarPass : MonoBehaviour
{
	public GameObject camera_GO;
	public GameObject leftborder;

	public virtual void Start()
	{
		camera_GO = GameObject.FindGameObjectWithTag("MainCamera");
		leftborder = GameObject.FindGameObjectWithTag("LeftBorder");
	}

	public virtual void Update()
	{
		if (camera_GO.transform.position.z > (transform.position.z + 0.15f))
		{
			CreateLeftBorder createLeftBorder = leftborder.GetComponent<CreateLeftBorder>();
			createLeftBorder.createNewLeftBorder();
			Object.Destroy(gameObject);
		}
	}
}
