/*
 * Draws two buttons, Left and Right, across the bottom 100 pixels, each half the screen wide. A
 * click shifts the assigned car object 2 units on x, left toward smaller x and right toward larger
 * x.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerControls : MonoBehaviour
{
    public GameObject car;
    public Texture leftTurn_Img;
    public Texture rightTurn_Img;
    public Rect leftTurn_Rect;
    public Rect rightTurn_Rect;

    public virtual void Start()
    {
        // Rects for the bottom eighth of the screen, split into halves; an 800-pixel-high screen
        // gives y 700 and height 100.
        int screenY = Screen.height - Screen.height / 8;
        int screenHeight = Screen.height / 8;
        int screenWidth = Screen.width / 2;
        this.leftTurn_Rect = new Rect(0, screenY, screenWidth, screenHeight);
        this.rightTurn_Rect = new Rect(screenWidth, screenY, screenWidth, screenHeight);
    }

    public virtual void OnGUI()
    {
        if (GUI.Button(new Rect(0, Screen.height - 100,
            Screen.width / 2, 100), "Left"))
        {
            Vector3 leftPosition = this.car.transform.position;
            leftPosition.x = leftPosition.x - 2;
            this.car.transform.position = leftPosition;
        }
        if (GUI.Button(new Rect(Screen.width / 2, Screen.height - 100,
            Screen.width / 2, 100), "Right"))
        {
            Vector3 rightPosition = this.car.transform.position;
            rightPosition.x = rightPosition.x + 2;
            this.car.transform.position = rightPosition;
        }
    }

    public virtual void Main()
    {
    }
}
