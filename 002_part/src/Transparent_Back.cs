/*
 * At start, enables the GUITexture and sizes it to cover the whole screen from the bottom-left
 * corner.
 */
using System;
using UnityEngine;

[Serializable]
public class Transparent_Back : MonoBehaviour
{
    public virtual void Start()
    {
        (GetComponent<GUITexture>()).enabled = true;
        Rect rect = new Rect(0, 0, Screen.width, Screen.height);
        this.GetComponent<GUITexture>().pixelInset = rect;
    }
    public virtual void Main()
    {
    }
}
