/*
 * Paints a car body and, for the locally owned car, switches brake-light material while braking.
 * Start caches ownership from the vehicle controller's PhotonView and picks a paint: the saved
 * colour for the selected car if owned, a random one otherwise. Each Update on the owner compares
 * vertical < 0 with the last state and changes the brake material and light shaft only when it
 * flips.
 */
using UnityEngine;

public class showBrakeLightsOnApply_Online : MonoBehaviour {


    public Material brakeON, brakeOFF;
    /// <summary>
    /// Last brake state applied; lights change only when it differs from the controller's current
    /// braking.
    /// </summary>
    bool brakeLights;
    public Material[] carPaints;                //Array of material to change color

    public Renderer carBody_Renderer;                   //Mesh Renderer of car body
    public Renderer carBodyTemp_Renderer;                   //Mesh Renderer of car body
    public Renderer carBrakes_Renderer;
    public GameObject brakeLightShaft_GO;

    public VehicleController_OnlineScript vehicleControl_script;

    /// <summary>
    /// Cached once in Start, so the remote copy never runs checkBrakeLight.
    /// </summary>
    bool myPhoton;

     void Start()
	{
        myPhoton = vehicleControl_script.myPhotonView.isMine;
        setBodyPaint();
	}


    void Update()
    {
        if (myPhoton)
        {
            checkBrakeLight();
        }
    }

    void setBodyPaint()
    {
        int carPaintIndex;
        if (myPhoton)
        {
            string myCar = PlayerPrefs.GetString("SelectedCar", "Cenzo_CR200");
            // Saved per car under its name plus _color, 0 if absent; it must index within
            // carPaints.
            carPaintIndex = PlayerPrefs.GetInt(myCar + "_color", 0);
        }
        else
        {
            // Integer Random.Range excludes the maximum, giving an index from 0 to Length - 1.
            carPaintIndex = Random.Range(0, carPaints.Length);
        }

        // Both bodies get the same paint, so swapping them keeps the colour.
        carBody_Renderer.material = carPaints[carPaintIndex];
        carBodyTemp_Renderer.material = carPaints[carPaintIndex];
    }

    void checkBrakeLight()
    {
        // Cars without a brake renderer skip the lights.
        if (carBrakes_Renderer != null)
        {
          
            if (brakeLights != vehicleControl_script.vertical < 0f)
            {
                brakeLights = vehicleControl_script.vertical < 0f;

                if (brakeLights)
                {
                    carBrakes_Renderer.material = brakeON;
                    brakeLightShaft_GO.SetActive(true);
                }
                else
                {
                    carBrakes_Renderer.material = brakeOFF;
                    brakeLightShaft_GO.SetActive(false);
                }
            }

        }
    }
}
