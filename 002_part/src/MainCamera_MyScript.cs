/*
 * Keeps a chase camera behind the object tagged "Car", places snow or rain particles on it, and
 * glides it forward once a death flag is set. Start finds the car, reads the saved camera angle
 * and calls updateCameraValues. That method pulls distance, height and sideways padding from
 * per-car tables keyed on CarControl_MyScript.carControl_Instance.selectedCar, so that instance
 * must exist before Start runs. LateUpdate uses those values every frame to follow the car, and
 * changeCameraAngle cycles the saved angle and applies the tables again. The endpoint field and
 * the stopCamera flag together hand control from following to the one-time forward glide.
 */
using System;
using UnityEngine;

[Serializable]
public class MainCamera_MyScript : MonoBehaviour
{
    public Transform target;
    public float distance;
    public float height;
    public float heightDamping;
    public float rotationDamping;
    /// <summary>
    /// Set to 10 by every branch of updateCameraValues; LateUpdate adds it to the car's z so
    /// lookAtVector sits ahead of the car.
    /// </summary>
    public int lookAtDistance;
    public float damping;
    public bool smooth;
    public Vector3 lookAtVector;
    public GameObject car_GO;
    public GameObject particle_GO;
    /// <summary>
    /// Fixed base for x in LateUpdate. The final x formula subtracts it back out, so the camera's x
    /// ends up equal to the car's x minus cameraXaxisPadding.
    /// </summary>
    private float CENTER_XAXIS;
    /// <summary>
    /// Target of the death glide. Vector3.zero means no glide: the follow branch resets it to zero
    /// every frame, and MoveTowards runs only after a death branch has set it.
    /// </summary>
    private Vector3 endpoint;
    /// <summary>
    /// Once a death branch sets this, every branch of the follow chain is skipped. The camera then
    /// moves only by the glide until something sets this false again, as Start does.
    /// </summary>
    public bool stopCamera;
    private Vector3 rotationVector;
    public GameObject snowparticles;
    public GameObject rainparticles;
    /// <summary>
    /// The values 1 and 2 each pick their own distance table in updateCameraValues; any other
    /// value, including 3, takes the third table.
    /// </summary>
    public int cameraAngle;
    public EllipsoidParticleEmitter myParticleEmitter;
    public bool timeTrialDeath;
    public bool playerDeath;
    public Vector3 targetPosition;
    /// <summary>
    /// Subtracted from the car's x in LateUpdate; filled from getCameraPadding for the selected
    /// car.
    /// </summary>
    public float cameraXaxisPadding;

    /// <summary>
    /// These are defaults only. Unity's serialized inspector values replace the public ones after
    /// construction, Start replaces cameraAngle from PlayerPrefs, and updateCameraValues replaces
    /// distance and height.
    /// </summary>
    public MainCamera_MyScript()
    {
        this.distance = 10f;
        this.height = 5f;
        this.heightDamping = 2f;
        this.rotationDamping = 3f;
        this.damping = 6f;
        this.smooth = true;
        this.CENTER_XAXIS = 52.98f;
        this.endpoint = Vector3.zero;
        this.cameraAngle = 1;
    }

    public virtual void Start()
    {
        this.findPlayerCarGameObject();
        // Uses 2 as the default when nothing is saved; updateCameraValues then applies the
        // matching table.
        this.cameraAngle = PlayerPrefs.GetInt("CameraAngle", 2);
        this.updateCameraValues();
        // Clears any earlier stop so LateUpdate begins in the follow branch.
        this.stopCamera = false;
        this.checkAndAddSnowOrRainParticles();
    }

    /// <summary>
    /// Reads the Atmosphere preference, which defaults to Day. Only Snow and Rain instantiate their
    /// prefab at the camera's position.
    /// </summary>
    public virtual void checkAndAddSnowOrRainParticles()
    {
        // The weather's particles go on the camera, and LateUpdate moves them with the car's speed.
        if (PlayerPrefs.GetString("Atmosphere", "Day") == "Snow")
            this.particle_GO = Instantiate(this.snowparticles, this.transform.position, Quaternion.identity);
        else if (PlayerPrefs.GetString("Atmosphere", "Day") == "Rain")
            this.particle_GO = Instantiate(this.rainparticles, this.transform.position, Quaternion.identity);
        else
            return;
        // Parenting keeps the particles with the camera, and it makes the localPosition that
        // LateUpdate sets relative to the camera.
        this.particle_GO.transform.parent = this.transform;
        // For any other atmosphere the method returns before this, so the emitter keeps its
        // previous value, null unless set elsewhere, and LateUpdate skips the particle step.
        this.myParticleEmitter = this.particle_GO.GetComponent<EllipsoidParticleEmitter>();
    }

    /// <summary>
    /// Start needs an active object tagged "Car", as updateCameraValues reads target.position. With
    /// none, car_GO is null and target stays as it was.
    /// </summary>
    public virtual void findPlayerCarGameObject()
    {
        this.car_GO = GameObject.FindGameObjectWithTag("Car");
        if (this.car_GO != null)
            this.target = this.car_GO.transform;
    }

    /// <summary>
    /// Runs after every Update, so the camera uses the car's position for this frame. A frame that
    /// finds car_GO null only searches for the car in this chain, but the particle and glide steps
    /// below still run.
    /// </summary>
    public virtual void LateUpdate()
    {
        float wantedAngle;
        float wantedHeight;
        float currentAngle;
        float currentHeight;
        Quaternion currentRotation;
        Vector3 cameraPosition;
        Vector3 particleVelocity;
        Vector3 particlePosition;
        if (this.car_GO == null)
            this.findPlayerCarGameObject();
        else
            if (this.playerDeath && !this.stopCamera)
            {
                // On the first death frame this stops following and aims the glide 35 units
                // further along z from where the camera stands, so a camera at z 200 gets an
                // endpoint at z 235.
                this.stopCamera = true;
                this.endpoint = this.transform.position;
                this.endpoint.z = this.endpoint.z + 35f;
            }
            else
                if (this.timeTrialDeath && !this.stopCamera)
                {
                    // Does the same for a time-trial end. Once stopCamera is true neither branch
                    // runs again, so the endpoint stays fixed.
                    this.stopCamera = true;
                    this.endpoint = this.transform.position;
                    this.endpoint.z = this.endpoint.z + 35f;
                }
                else
                    if (!this.playerDeath && !this.stopCamera)
                    {
                        // Reached only while both death flags are false and the camera isn't
                        // stopped.
                        wantedAngle = this.target.eulerAngles.y;
                        wantedHeight = this.target.position.y + this.height;
                        currentAngle = this.transform.eulerAngles.y;
                        currentHeight = this.transform.position.y;
                        // Only the yaw is damped, and LerpAngle takes the shorter way round 360.
                        // With rotationDamping 3 at 60 fps, t is 0.05, so the angle closes 5% of
                        // the gap each frame. The height jumps straight to wantedHeight.
                        currentAngle = Mathf.LerpAngle(currentAngle, wantedAngle, this.rotationDamping * Time.deltaTime);
                        currentHeight = wantedHeight;
                        currentRotation = Quaternion.Euler(0f, currentAngle, 0f);
                        this.transform.position = this.target.position;
                        cameraPosition = this.transform.position;
                        cameraPosition.x = this.CENTER_XAXIS;
                        this.transform.position = cameraPosition;
                        // Steps back along the damped yaw by distance. At yaw 0 the offset is (0,
                        // 0, distance), so z becomes the car's z minus distance, and a negative
                        // distance puts the camera ahead of the car instead. The x and y of this
                        // offset are overwritten below, so only its z survives.
                        this.transform.position = this.transform.position - (currentRotation * Vector3.forward * this.distance);
                        cameraPosition = this.transform.position;
                        // Car y plus height; a car at y 0 with Range_Rover's 1.07 puts the camera
                        // at y 1.07.
                        cameraPosition.y = currentHeight;
                        this.transform.position = cameraPosition;
                        this.lookAtVector = this.target.position;
                        this.lookAtVector.z = this.lookAtVector.z + this.lookAtDistance;
                        cameraPosition = this.transform.position;
                        // This simplifies to the car's x minus padding. A car at x 50 with
                        // Formula1's -0.19 gives 52.98 - 2.98 + 0.19 = 50.19. It replaces the x
                        // set from CENTER_XAXIS above.
                        cameraPosition.x = this.CENTER_XAXIS - (this.CENTER_XAXIS - this.car_GO.transform.position.x) - this.cameraXaxisPadding;
                        this.transform.position = cameraPosition;
                        this.lookAtVector.x = this.transform.position.x;
                        this.lookAtVector.y = this.transform.rotation.y;
                        // Keeps the glide off while following, so the MoveTowards step below does
                        // nothing on these frames.
                        this.endpoint = Vector3.zero;
                        this.stopCamera = false;
                    }
        if (this.myParticleEmitter != null)
        {
            particleVelocity = this.myParticleEmitter.localVelocity;
            // Mathf.Lerp clamps speed_factor to 0..1, so the particles' z speed runs from -40 at
            // factor 0 to 50 at factor 1; factor 0.5 gives 5.
            particleVelocity.z = Mathf.Lerp(-40f, 50f, CarControl_MyScript.carControl_Instance.speed_factor);
            this.myParticleEmitter.localVelocity = particleVelocity;
            particlePosition = this.particle_GO.transform.localPosition;
            // The local z inside the camera runs from 1274 at factor 0 to 1574 at factor 1; factor
            // 0.5 gives 1424.
            particlePosition.z = Mathf.Lerp(1274f, 1574f, CarControl_MyScript.carControl_Instance.speed_factor);
            this.particle_GO.transform.localPosition = particlePosition;
        }
        // Glides at 30 units per second, so the 35-unit death glide takes about 1.17 seconds.
        // MoveTowards lands exactly on the endpoint without overshooting.
        if (this.endpoint != Vector3.zero)
            if (this.transform.position != this.endpoint)
                this.transform.position = Vector3.MoveTowards(this.transform.position, this.endpoint, 30 * Time.deltaTime);

    }

    /// <summary>
    /// Cycles the saved angle from 2 to 3, from 1 to 2, and from any other value to 1. It keys on
    /// the stored preference, not on the field, and saves the new value before updateCameraValues
    /// applies it.
    /// </summary>
    public virtual void changeCameraAngle()
    {
        if (PlayerPrefs.GetInt("CameraAngle", 2) == 2)
        {
            PlayerPrefs.SetInt("CameraAngle", 3);
            this.cameraAngle = 3;
        }
            
        else
            if (PlayerPrefs.GetInt("CameraAngle", 2) == 1)
            {
                PlayerPrefs.SetInt("CameraAngle", 2);
                this.cameraAngle = 2;
            }
            else
            {
                PlayerPrefs.SetInt("CameraAngle", 1);
                this.cameraAngle = 1;
            }
        this.updateCameraValues();
    }

    /// <summary>
    /// The three branches differ only in which CarControl_MyScript callback they call and which
    /// distance table they read; any angle other than 1 or 2 takes the third. Each needs target
    /// set. Each places the camera at y 15 and 18 units behind the car on z, but the next
    /// LateUpdate that follows the car replaces that position. What lasts is the fields set here
    /// and the Camera.main settings.
    /// </summary>
    public virtual void updateCameraValues()
    {
        if (this.cameraAngle == 1)
        {
            CarControl_MyScript.carControl_Instance.cameraAngleOneSelected();
            this.lookAtDistance = 10;
            // The table value plus 0.1 gives the distance. For example, Dodge_Ram_SRT10 gives
            // -0.29 + 0.1 = -0.19. Negative table entries shrink the offset.
            this.distance = this.getCameraDistance() + 0.1f;
            this.height = this.getCameraHeight();
            Vector3 heightPosition = this.transform.position;
            heightPosition.y = 15;
            this.transform.position = heightPosition;
            Vector3 depthPosition = this.transform.position;
            depthPosition.z = this.target.position.z - 18;
            this.transform.position = depthPosition;
            Quaternion cameraRotation = this.transform.rotation;
            Vector3 cameraEulerAngles = cameraRotation.eulerAngles;
            // Only the pitch is cleared; yaw and roll keep their current values.
            cameraEulerAngles.x = 0;
            cameraRotation.eulerAngles = cameraEulerAngles;
            this.transform.rotation = cameraRotation;
            this.lookAtVector.z = this.target.position.z + this.lookAtDistance;
            Camera.main.fieldOfView = 50f;
            Camera.main.nearClipPlane = 0.05f;
            // Padding has no per-angle table, so all three angles share it.
            this.cameraXaxisPadding = this.getCameraPadding();
        }
        else
            if (this.cameraAngle == 2)
            {
                CarControl_MyScript.carControl_Instance.cameraAngleTwoSelected();
                this.lookAtDistance = 10;
                // Angle 2 reads the second table. For example, Jeep_Wrangler_Rubicon gives 0.34 +
                // 0.1 = 0.44 here, against 0.575 for angle 1.
                this.distance = this.getCameraTwoDistance() + 0.1f;
                this.height = this.getCameraHeight();
                Vector3 heightPosition = this.transform.position;
                heightPosition.y = 15;
                this.transform.position = heightPosition;
                Vector3 depthPosition = this.transform.position;
                depthPosition.z = this.target.position.z - 18;
                this.transform.position = depthPosition;
                Quaternion cameraRotation = this.transform.rotation;
                Vector3 cameraEulerAngles = cameraRotation.eulerAngles;
                cameraEulerAngles.x = 0;
                cameraRotation.eulerAngles = cameraEulerAngles;
                this.transform.rotation = cameraRotation;
                this.lookAtVector.z = this.target.position.z + this.lookAtDistance;
                Camera.main.fieldOfView = 50f;
                Camera.main.nearClipPlane = 0.05f;
                this.cameraXaxisPadding = this.getCameraPadding();
            }
            else
            {
                CarControl_MyScript.carControl_Instance.cameraAngleThreeSelected();
                this.lookAtDistance = 10;
                // The third table is mostly negative. Jeep_Wrangler_Rubicon gives -0.17 + 0.1 =
                // -0.07, which LateUpdate turns into a camera 0.07 ahead of the car on z at yaw 0.
                this.distance = this.getCameraThreeDistance() + 0.1f;
                this.height = this.getCameraHeight();
                Vector3 heightPosition = this.transform.position;
                heightPosition.y = 15;
                this.transform.position = heightPosition;
                Vector3 depthPosition = this.transform.position;
                depthPosition.z = this.target.position.z - 18;
                this.transform.position = depthPosition;
                Quaternion cameraRotation = this.transform.rotation;
                Vector3 cameraEulerAngles = cameraRotation.eulerAngles;
                cameraEulerAngles.x = 0;
                cameraRotation.eulerAngles = cameraEulerAngles;
                this.transform.rotation = cameraRotation;
                this.lookAtVector.z = this.target.position.z + this.lookAtDistance;
                Camera.main.fieldOfView = 50f;
                Camera.main.nearClipPlane = 0.05f;
                this.cameraXaxisPadding = this.getCameraPadding();
            }

    }

    /// <summary>
    /// Unlisted cars and both bikes get 0, so their camera x equals the car's x. Formula1's -0.19
    /// shifts the camera 0.19 toward larger x, and Hummer_H1_Alpha's 0.1 shifts it 0.1 toward
    /// smaller x.
    /// </summary>
    public virtual float getCameraPadding()
    {
        string selectedCar = CarControl_MyScript.carControl_Instance.selectedCar;
        if (selectedCar == "Vintage_Bike")
            return -0;
        if (selectedCar == "Sports_Bike")
            return 0;
        if (selectedCar == "Formula1")
            return -0.19f;
        if (selectedCar == "Hummer_H1_Alpha")
            return 0.1f;
        return 0f;
    }

    /// <summary>
    /// Angle 1 table, matched by exact, case-sensitive string with the first match winning. Any
    /// unlisted car gets 0, which with the added 0.1 places the camera 0.1 behind the car at yaw 0.
    /// </summary>
    public virtual float getCameraDistance()
    {
        string selectedCar = CarControl_MyScript.carControl_Instance.selectedCar;
        if (selectedCar == "Buick_GNX")
            return 0.4f;
        if (selectedCar == "Shelby_GT500KR_Pro_Touring")
            return 0.24f;
        if (selectedCar == "Dodge_Ram_SRT10")
            return -0.29f;
        if (selectedCar == "Renault_ClioSport_V6")
            return -0.13f;
        if (selectedCar == "Jeep_Wrangler_Rubicon")
            return 0.475f;
        if (selectedCar == "Fiat_500_Abarth")
            return -0.1f;
        if (selectedCar == "Ceptre_ZZ650")
            return 0.42f;
        if (selectedCar == "Dodge_Ram_Offroad")
            return 0.15f;
        if (selectedCar == "Cenzo_CR200")
            return 0.31f;
        if (selectedCar == "Mitsubishi_Evolution")
            return 0.3f;
        if (selectedCar == "Nissan_GTR")
            return -0.12f;
        if (selectedCar == "Dodge_Charger")
            return 0.275f;
        if (selectedCar == "VW_Golf")
            return -0.22f;
        if (selectedCar == "Vintage_Bike")
            return -0.05f;
        if (selectedCar == "Hummer_H1_Alpha")
            return 0.18f;
        if (selectedCar == "Chevrolet_Camaro_ZLR")
            return 0.28f;
        if (selectedCar == "Chevrolet_Corvette_ZR1")
            return 0.4f;
        if (selectedCar == "Toyota_GT86")
            return 0.33f;
        if (selectedCar == "BMW_Z4")
            return 0.3f;
        if (selectedCar == "Nissan_370Z")
            return 0.19f;
        if (selectedCar == "BMW_X5")
            return 0.2f;
        if (selectedCar == "Zonvord_SS500")
            return 0.4f;
        if (selectedCar == "BMW_M6")
            return 0.23f;
        if (selectedCar == "Range_Rover")
            return 0.27f;
        if (selectedCar == "Dodge_Viper_ACR")
            return 0.54f;
        if (selectedCar == "Sports_Bike")
            return -0.39f;
        if (selectedCar == "Maserati_Granturismo")
            return 0.25f;
        if (selectedCar == "Audi_R8_V10")
            return -0.1f;
        if (selectedCar == "Lamborghini_Reventon")
            return 0.12f;
        if (selectedCar == "Koenigsegg_Agera")
            return 0.17f;
        if (selectedCar == "McLaren_MP4_12C")
            return -0.31f;
        if (selectedCar == "Bugatti")
            return -0.46f;
        if (selectedCar == "Formula1")
            return -0.14f;
        return 0f;
    }

    /// <summary>
    /// Height above the car's y, shared by every angle. An unlisted car gets 0, which puts the
    /// camera at the car's own y.
    /// </summary>
    public virtual float getCameraHeight()
    {
        string selectedCar = CarControl_MyScript.carControl_Instance.selectedCar;
        if (selectedCar == "Buick_GNX")
            return 0.65f;
        if (selectedCar == "Shelby_GT500KR_Pro_Touring")
            return 0.6f;
        if (selectedCar == "Dodge_Ram_SRT10")
            return 0.8f;
        if (selectedCar == "Renault_ClioSport_V6")
            return 0.57f;
        if (selectedCar == "Jeep_Wrangler_Rubicon")
            return 0.85f;
        if (selectedCar == "Fiat_500_Abarth")
            return 0.6f;
        if (selectedCar == "Ceptre_ZZ650")
            return 0.6f;
        if (selectedCar == "Dodge_Ram_Offroad")
            return 0.95f;
        if (selectedCar == "Cenzo_CR200")
            return 0.61f;
        if (selectedCar == "Mitsubishi_Evolution")
            return 0.62f;
        if (selectedCar == "Nissan_GTR")
            return 0.6f;
        if (selectedCar == "Dodge_Charger")
            return 0.6f;
        if (selectedCar == "VW_Golf")
            return 0.6f;
        if (selectedCar == "Vintage_Bike")
            return 0.7f;
        if (selectedCar == "Hummer_H1_Alpha")
            return 0.8f;
        if (selectedCar == "Chevrolet_Camaro_ZLR")
            return 0.59f;
        if (selectedCar == "Chevrolet_Corvette_ZR1")
            return 0.53f;
        if (selectedCar == "Toyota_GT86")
            return 0.58f;
        if (selectedCar == "BMW_Z4")
            return 0.5f;
        if (selectedCar == "Nissan_370Z")
            return 0.65f;
        if (selectedCar == "BMW_X5")
            return 0.72f;
        if (selectedCar == "Zonvord_SS500")
            return 0.5f;
        if (selectedCar == "BMW_M6")
            return 0.59f;
        if (selectedCar == "Range_Rover")
            return 1.07f;
        if (selectedCar == "Dodge_Viper_ACR")
            return 0.5f;
        if (selectedCar == "Sports_Bike")
            return 0.8f;
        if (selectedCar == "Maserati_Granturismo")
            return 0.56f;
        if (selectedCar == "Audi_R8_V10")
            return 0.55f;
        if (selectedCar == "Lamborghini_Reventon")
            return 0.5f;
        if (selectedCar == "Koenigsegg_Agera")
            return 0.5f;
        if (selectedCar == "McLaren_MP4_12C")
            return 0.5f;
        if (selectedCar == "Bugatti")
            return 0.6f;
        if (selectedCar == "Formula1")
            return 0.501f;
        return 0f;
    }

    /// <summary>
    /// Angle 2 table over the same cars as getCameraDistance. It shares many of its values, but
    /// differs for cars such as Jeep_Wrangler_Rubicon, Dodge_Ram_Offroad and BMW_X5.
    /// </summary>
    public virtual float getCameraTwoDistance()
    {
        string selectedCar = CarControl_MyScript.carControl_Instance.selectedCar;
        if (selectedCar == "Buick_GNX")
            return 0.4f;
        if (selectedCar == "Shelby_GT500KR_Pro_Touring")
            return 0.24f;
        if (selectedCar == "Dodge_Ram_SRT10")
            return -0.29f;
        if (selectedCar == "Renault_ClioSport_V6")
            return -0.13f;
        if (selectedCar == "Jeep_Wrangler_Rubicon")
            return 0.34f;
        if (selectedCar == "Fiat_500_Abarth")
            return -0.1f;
        if (selectedCar == "Ceptre_ZZ650")
            return 0.2f;
        if (selectedCar == "Dodge_Ram_Offroad")
            return -0.08f;
        if (selectedCar == "Cenzo_CR200")
            return 0.14f;
        if (selectedCar == "Mitsubishi_Evolution")
            return 0.11f;
        if (selectedCar == "Nissan_GTR")
            return -0.12f;
        if (selectedCar == "Dodge_Charger")
            return 0.275f;
        if (selectedCar == "VW_Golf")
            return -0.22f;
        if (selectedCar == "Vintage_Bike")
            return -0.05f;
        if (selectedCar == "Hummer_H1_Alpha")
            return -0.05f;
        if (selectedCar == "Chevrolet_Camaro_ZLR")
            return 0.13f;
        if (selectedCar == "Chevrolet_Corvette_ZR1")
            return 0.29f;
        if (selectedCar == "Toyota_GT86")
            return 0.2f;
        if (selectedCar == "BMW_Z4")
            return 0.3f;
        if (selectedCar == "Nissan_370Z")
            return 0.19f;
        if (selectedCar == "BMW_X5")
            return 0.05f;
        if (selectedCar == "Zonvord_SS500")
            return 0.4f;
        if (selectedCar == "BMW_M6")
            return 0.05f;
        if (selectedCar == "Range_Rover")
            return 0.03f;
        if (selectedCar == "Dodge_Viper_ACR")
            return 0.36f;
        if (selectedCar == "Sports_Bike")
            return -0.39f;
        if (selectedCar == "Maserati_Granturismo")
            return 0.12f;
        if (selectedCar == "Audi_R8_V10")
            return -0.1f;
        if (selectedCar == "Lamborghini_Reventon")
            return 0.02f;
        if (selectedCar == "Koenigsegg_Agera")
            return 0.07f;
        if (selectedCar == "McLaren_MP4_12C")
            return -0.31f;
        if (selectedCar == "Bugatti")
            return -0.46f;
        if (selectedCar == "Formula1")
            return -0.14f;
        return 0f;
    }

    /// <summary>
    /// Angle 3 table over the same cars. Values below -0.1 put the camera ahead of the car's z at
    /// yaw 0 once 0.1 is added; Lamborghini_Reventon's -0.65 gives -0.55.
    /// </summary>
    public virtual float getCameraThreeDistance()
    {
        string selectedCar = CarControl_MyScript.carControl_Instance.selectedCar;
        if (selectedCar == "Buick_GNX")
            return 0.4f;
        if (selectedCar == "Shelby_GT500KR_Pro_Touring")
            return 0.24f;
        if (selectedCar == "Dodge_Ram_SRT10")
            return -0.29f;
        if (selectedCar == "Renault_ClioSport_V6")
            return -0.13f;
        if (selectedCar == "Jeep_Wrangler_Rubicon")
            return -0.17f;
        if (selectedCar == "Fiat_500_Abarth")
            return -0.1f;
        if (selectedCar == "Ceptre_ZZ650")
            return -0.25f;
        if (selectedCar == "Dodge_Ram_Offroad")
            return -0.62f;
        if (selectedCar == "Cenzo_CR200")
            return -0.3f;
        if (selectedCar == "Mitsubishi_Evolution")
            return -0.65f;
        if (selectedCar == "Nissan_GTR")
            return -0.12f;
        if (selectedCar == "Dodge_Charger")
            return 0.275f;
        if (selectedCar == "VW_Golf")
            return -0.22f;
        if (selectedCar == "Vintage_Bike")
            return -0.05f;
        if (selectedCar == "Hummer_H1_Alpha")
            return -0.48f;
        if (selectedCar == "Chevrolet_Camaro_ZLR")
            return -0.59f;
        if (selectedCar == "Chevrolet_Corvette_ZR1")
            return -0.35f;
        if (selectedCar == "Toyota_GT86")
            return -0.4f;
        if (selectedCar == "BMW_Z4")
            return 0.3f;
        if (selectedCar == "Nissan_370Z")
            return 0.19f;
        if (selectedCar == "BMW_X5")
            return -0.43f;
        if (selectedCar == "Zonvord_SS500")
            return 0.4f;
        if (selectedCar == "BMW_M6")
            return -0.52f;
        if (selectedCar == "Range_Rover")
            return -0.5f;
        if (selectedCar == "Dodge_Viper_ACR")
            return -0.23f;
        if (selectedCar == "Sports_Bike")
            return -0.39f;
        if (selectedCar == "Maserati_Granturismo")
            return -0.47f;
        if (selectedCar == "Audi_R8_V10")
            return -0.1f;
        if (selectedCar == "Lamborghini_Reventon")
            return -0.65f;
        if (selectedCar == "Koenigsegg_Agera")
            return -0.61f;
        if (selectedCar == "McLaren_MP4_12C")
            return -0.31f;
        if (selectedCar == "Bugatti")
            return -0.46f;
        if (selectedCar == "Formula1")
            return -0.14f;
        return 0f;
    }

    public virtual void Main()
    {
    }
}
