/*
 * Each frame resizes the GUITexture to a bar a quarter of the screen wide and width/70 tall, using
 * integer division; a 1400-pixel-wide screen gives 350 by 20.
 */
using System;
using UnityEngine;

[Serializable]
public class SpeedBarBackground_Script : MonoBehaviour
{
    public virtual void Update()
    {
        this.GetComponent<GUITexture>().pixelInset = new Rect((-Screen.width) / 8, (Screen.height / 2 - 2 * Screen.width / 70 - Screen.width / 140), Screen.width / 4, Screen.width / 70);
    }
    public virtual void Main()
    {
    }
}
