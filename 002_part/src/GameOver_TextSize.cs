/*
 * Sizes the attached GUIText font to 3% of screen height (24 px at 800).
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class GameOver_TextSize : MonoBehaviour {

public GameOver_TextSize ()
{
}

public virtual void Start ()
{
	GetComponent<GUIText>().fontSize=(int)(0.03f*Screen.height);
}

}
