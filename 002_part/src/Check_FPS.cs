/*
 * Shows an approximate frame rate in this object's GUIText every frame, as the reciprocal of the
 * smoothed frame time; a frame time of 0.0167 s gives about 60.
 */
using UnityEngine;
using System;

[Serializable]
public class Check_FPS : MonoBehaviour
{
    public void Update()
    {

        GetComponent<GUIText>().text = 1 / Time.smoothDeltaTime + "";
    }

}
