/*
 * Sizes the GUIText on the same object to the screen and toggles it; Main hides it the same way
 * hideMessage does.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Scripts/Destroy Timer Script")]
public class ShowOrHideToastMessage : MonoBehaviour
{
    public ShowOrHideToastMessage()
    {
    }

    public virtual void Start()
    {
        // Font size is 4.5% of screen width, truncated, so 1080 pixels gives 48.
        this.GetComponent<GUIText>().fontSize = (int)(Screen.width * 0.045f);
    }

    public virtual void showMessage()
    {
        this.GetComponent<GUIText>().enabled = true;
    }

    public virtual void hideMessage()
    {
        this.GetComponent<GUIText>().enabled = false;
    }

    public virtual void Main()
    {
        this.GetComponent<GUIText>().enabled = false;
    }
}
