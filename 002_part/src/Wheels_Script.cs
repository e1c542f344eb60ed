/*
 * Each frame, moves the visible wheel to its WheelCollider's position. A ray cast down the local
 * up axis, as long as the radius plus the suspension travel, puts the centre one radius above the
 * hit point. If the ray misses, the centre sits at full suspension drop.
 */
using UnityEngine;

[System.Serializable]
public class Wheels_Script : MonoBehaviour
{
	public Transform wheelTransform;
	
	private WheelCollider wheelCollider;
	public float abc;

	public virtual void Start()
	{
		// Requires a WheelCollider on this object.
		wheelCollider = this.gameObject.GetComponent<WheelCollider>();

	}

	public virtual void Update ()
	{
		this.WheelPosition();
	}

	public virtual void  WheelPosition ()
	{
		RaycastHit hit = new RaycastHit();
		Vector3 wheelCentre = new Vector3();
		abc = wheelCollider.radius;
		if (Physics.Raycast(transform.position, -transform.up,out hit, wheelCollider.radius + wheelCollider.suspensionDistance))
		{
			wheelCentre = hit.point + transform.up * wheelCollider.radius;
		}
		else
		{
			wheelCentre = transform.position - (transform.up * wheelCollider.suspensionDistance);     
		}
		wheelTransform.position = wheelCentre;
	}

	public virtual void Main ()
	{
	}
}
