/*
 * On start, asks the car control singleton to show its game-over object.
 */
using UnityEngine;
using System;

[Serializable]
public class CreateNewGameOverWindow_Script : MonoBehaviour
{
	public GameObject gameOver_GO;

	public virtual void Start ()
	{
		CarControl_MyScript.carControl_Instance.showGameOver_GO ();
	}
}
