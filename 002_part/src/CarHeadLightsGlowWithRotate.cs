[System.Serializable]
public class CarHeadLightsGlowWithRotate : UnityEngine.MonoBehaviour {
    
    public UnityEngine.LensFlare lf_1;
    
    public UnityEngine.LensFlare lf_2;
    
    public UnityEngine.Transform tr;
    
    public virtual void Start() {
        // Needs an object tagged MainCamera in the scene at start, or Update has no reference
        // point.
        this.tr = UnityEngine.GameObject.FindGameObjectWithTag("MainCamera").transform;
    }
    
    public virtual void Update() {
        // Brightness only rises within 0.6 units of the camera; Mathf.Lerp clamps its factor, so
        // at 0.3 units away brightness is 0.9, and at 0.6 or farther it is 0.
        float closeness1 = (0.6f - UnityEngine.Vector3.Distance(this.tr.position, this.lf_1.transform.position));
        float closeness2 = (0.6f - UnityEngine.Vector3.Distance(this.tr.position, this.lf_2.transform.position));
        this.lf_1.brightness = UnityEngine.Mathf.Lerp(0, 3, closeness1);
        this.lf_2.brightness = UnityEngine.Mathf.Lerp(0, 3, closeness2);
    }
    
    public virtual void Main() {
    }
}
