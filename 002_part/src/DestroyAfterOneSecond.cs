/*
 * Removes its game object one second after it starts.
 */
using UnityEngine;

[System.Serializable]
public class DestroyAfterOneSecond : MonoBehaviour
{
	public virtual void Start()
	{
		Object.Destroy(gameObject, 1f);
	}
}
