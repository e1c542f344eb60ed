/*
 * Sizes this cash icon GUITexture as a square from screen height when the scene starts.
 */
using UnityEngine;

[System.Serializable]
public class SetCashIconSize : MonoBehaviour {

    public void Start()
    {
        float size = Screen.height * 0.04F;
        // These two named icons use 6% of height instead of 4%: at 1080 px that is 64.8 instead of
        // 43.2.
        if(gameObject.name == "TotalInGameCashIcon" || gameObject.name == "ChallengeCashIcon")
            size = Screen.height * 0.06F;
        // A y of minus half the size centres the square vertically on the object's position.
        this.GetComponent<GUITexture>().pixelInset = new Rect (0,-size/2,size,size);
    }
    public void Main(){}
}
