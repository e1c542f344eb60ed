/*
 * Each frame, turns the steering wheel's Z angle toward a target taken from the vehicle script's
 * horizontal input, easing faster the harder the input.
 */
using UnityEngine;

public class RotateCarSteeringWheel_Script : MonoBehaviour {

    private Vector3 handRotation;
    private float inputAcceleration_X;
    private float rotateSpeed;
    public VehicleController_OnlineScript vehicleScript;

    private float horiz;

    public Transform steeringWheel;
    Vector3 rotation_Steer = Vector3.zero;

    void LateUpdate()
    {
        horiz = vehicleScript.horizontal;

        if (horiz < 0)
        {
            horiz = -horiz;
        }
        // Mathf.Lerp clamps its factor to 0..1, so the easing speed runs from 1 when centred to 30
        // at full input.
        rotateSpeed = Mathf.Lerp(1f, 30f, horiz);

        rotation_Steer = steeringWheel.rotation.eulerAngles;
        rotation_Steer.z = -90 * (vehicleScript.horizontal * 2.0f);
        // Horizontal 0.5 gives -90, clamped to -60, so the wheel reaches its limit once the
        // input's size is 1/3 or more.
        rotation_Steer.z = Mathf.Clamp(rotation_Steer.z, -60, 60);
        steeringWheel.rotation = Quaternion.Lerp(steeringWheel.rotation, Quaternion.Euler(rotation_Steer), Time.deltaTime * rotateSpeed);
    }
}
