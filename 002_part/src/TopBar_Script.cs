/*
 * Stretches the GUITexture into a full-width bar, 12% of the screen height tall, along the top
 * edge.
 */
using System;
using UnityEngine;

[Serializable]
public class TopBar_Script : MonoBehaviour
{
    public virtual void Start()
    {
        this.GetComponent<GUITexture>().pixelInset = new Rect((-Screen.width) / 2, Screen.height / 2 - Screen.height * 0.12F, Screen.width, Screen.height * 0.12F);
    }
    public virtual void Main()
    {
    }
}
