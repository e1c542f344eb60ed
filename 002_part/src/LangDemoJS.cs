/*
 * Empty component that adds no behaviour to the object it is on.
 */
using UnityEngine;

[System.Serializable]
public class LangDemoJS : MonoBehaviour {
	
	public LangDemoJS(){}
}
