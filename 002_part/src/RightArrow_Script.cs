/*
 * Works as an on-screen right-turn button. Each physics step it reads touches over its GUITexture
 * and sets the player car's turnDirection. Once the car's death flag is set, it hides itself
 * instead.
 */
using System;
using UnityEngine;

[Serializable]
public class RightArrow_Script : MonoBehaviour
{
  public CarControl_MyScript car_script;
  public GameObject car;

  public virtual void Start()
  {
    car = GameObject.FindGameObjectWithTag("Car");
    if (car != null)
      car_script = car.GetComponent<CarControl_MyScript>();
    // Screen.height / 10 is integer division, so a 1080-pixel screen gives a 108-pixel square,
    // offset two squares in x and one in y from minus half the screen.
    float g_size = Screen.height / 10;
    var textRect = new Rect(-Screen.width / 2 + (2 * g_size), -Screen.height / 2 + g_size, g_size, g_size);
    GetComponent<GUITexture>().pixelInset = textRect;
  }

  public virtual void FixedUpdate()
  {
    if (car_script.death)
    {
      GetComponent<GUITexture>().enabled = false;
    }
    else
    {
      checkTouches();
    }
  }

  public virtual void setTurnStrainght()
  {
    // A Left turn is never cleared here, so this button only undoes its own Right.
    if (car_script.turnDirection != "Left")
      car_script.turnDirection = "Straight";
  }

  public virtual void checkAndTurnRight() => car_script.turnDirection = "Right";

  public virtual void checkTouches()
  {
    if (Input.touches.Length > 0)
    {
      int i = 0;
      // Touches are checked one by one, so a later touch off the button can undo a Right set by an
      // earlier touch in the same pass. Began or Moved touches on the button change nothing.
      while (i < Input.touchCount)
      {
        if (GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
        {
          if (Input.GetTouch(i).phase == TouchPhase.Stationary)
            checkAndTurnRight();
          if (Input.GetTouch(i).phase == TouchPhase.Ended)
            setTurnStrainght();
        }
        else
          setTurnStrainght();
        i += 1;
      }
    }
    else
      setTurnStrainght();
  }
}
