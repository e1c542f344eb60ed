/*
 * Holds no behaviour beyond an empty Main method; nothing here changes the frame rate.
 */
using UnityEngine;

[System.Serializable]
public class SetFPS : MonoBehaviour {

	public void Main(){}
}
