/// <summary>
/// Sets the four car property labels (acceleration, speed, handling, brake) to localized strings
/// once, when the component starts.
/// </summary>
[System.Serializable]
public class CarPropertiesTitlesText : UnityEngine.MonoBehaviour {
    
    public UnityEngine.GameObject accel_text;
    
    public UnityEngine.GameObject speed_text;
    
    public UnityEngine.GameObject hand_text;
    
    public UnityEngine.GameObject brake_text;
    
    public virtual void Start() {
        // Each referenced object needs a GUIText component. The labels are not refreshed again
        // after Start.
        this.accel_text.GetComponent<UnityEngine.GUIText>().text = Language.Get("ACCELERATION");
        this.speed_text.GetComponent<UnityEngine.GUIText>().text = Language.Get("SPEED");
        this.hand_text.GetComponent<UnityEngine.GUIText>().text = Language.Get("HANDLING");
        this.brake_text.GetComponent<UnityEngine.GUIText>().text = Language.Get("BRAKE");
    }
    
    public virtual void Main() {
    }
}
