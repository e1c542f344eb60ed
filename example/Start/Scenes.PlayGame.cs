// The PlayGame scene: PlayerCar_MyScript with its HUD, pedals, pause menu and result boards, the
// car prefab it spawns (CarControl_MyScript on wheel colliders, with the overtake detectors and
// points), the traffic pool, the road, the scenery and the sky. Script fields that would point at other
// scripts are wired before the blank placeholders fill the rest.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	// The traffic models CarControl_OppoScript knows by name.
	static readonly string[] trafficNames = { "Bus", "ChevroletExpress", "HatchBack1", "HatchBack2", "HatchBack3", "HatchBack4", "Hummer", "IceCream_Truck", "Jeep", "Lexus", "Pickup_Truck",
		"Sedan1", "Sedan2", "Sedan3", "Sedan4", "SmallCar1", "SmallCar2", "SmallCar3", "SmallCar4", "Truck_1", "Truck_2", "Volvo" };

	/// <summary>
	/// The order matters where one object needs another. The SetterAndGetter object exists before
	/// SceneKit.Find looks for it, and the score board before the car prefab that points at it. The
	/// transparent back and menu music exist before the four result boards that are given them.
	/// </summary>
	public static void PlayGame()
	{
		GameObject cam = SceneKit.Camera();
		// The follow script goes on the camera that SceneKit.Camera returned; this same camera
		// object is later handed to the player, the car prefab and the sky.
		MainCamera_MyScript follow = cam.AddComponent<MainCamera_MyScript>();
		follow.snowparticles = SceneKit.Prefab("SnowParticles", null, typeof(EllipsoidParticleEmitter));
		follow.rainparticles = SceneKit.Prefab("RainParticles", null, typeof(EllipsoidParticleEmitter));
		// Created early because player.setterAndGetter is looked up from the scene with
		// SceneKit.Find further down.
		SceneKit.Object("SetterAndGetter", "SetterAndGetter").AddComponent<CarUpgradeLevel_SetandGet>();
		SceneKit.Object("Fade").AddComponent<Fade>();

		GameObject scoreGO = SceneKit.Object("ScoreBoard", "ScoreBoard");
		MainScoreBoard_MyScript scoreBoard = scoreGO.AddComponent<MainScoreBoard_MyScript>();
		scoreBoard.scoretext_Text = scoreGO.AddComponent<Text>();
		// No Awake runs while the scene is being built, so instance already holds the board itself
		// when scripts first wake.
		scoreBoard.instance = scoreBoard;

		GameObject playerGO = SceneKit.Object("PlayerCar", "Player");
		playerGO.AddComponent<AudioSource>();
		PlayerCar_MyScript player = playerGO.AddComponent<PlayerCar_MyScript>();
		GameObject carPrefab = PlayerCarPrefab(player, scoreBoard, cam.GetComponent<Camera>());
		// prefabControl belongs to the prefab, not to a spawned car. The score board, the player
		// and the coins script all get this same prefab component.
		CarControl_MyScript prefabControl = carPrefab.GetComponent<CarControl_MyScript>();
		scoreBoard.carControlScript = prefabControl;
		player.carControlScript = prefabControl;
		// All 15 slots hold the same prefab, so every car index spawns this one model.
		player.carslist_prefabs = Enumerable.Repeat(carPrefab, 15).ToArray();
		player.camera_Obj = cam;
		player.score_GO = scoreGO;
		player.setterAndGetter = SceneKit.Find<CarUpgradeLevel_SetandGet>();

		GameObject traffic = SceneKit.Object("CreateTraffic", "CreateTraffic");
		CreateNewTrafficObject trafficScript = traffic.AddComponent<CreateNewTrafficObject>();
		// The 46 prefabs cycle through the 22 names by index modulo 22. Indexes 0 to 21 and 22 to
		// 43 use each name once, and 44 and 45 wrap to "Bus" and "ChevroletExpress", so those two
		// get three prefabs each and every other model two.
		trafficScript.trafficCars_Prefabs = Enumerable.Range(0, 46).Select(i => TrafficPrefab(trafficNames[i % trafficNames.Length])).ToArray();
		// ModeObjects is given the player and the traffic script before the traffic script is
		// filled.
		ModeObjects(player, trafficScript);
		SceneKit.Fill(trafficScript);
		player.createTraffic_GO = traffic;
		player.createtraffic_script = trafficScript;

		// The transparent back and menu music made here are the same objects passed to the player
		// and to each result board below.
		GameObject transparent = SceneKit.Prefab("TransparentBack", null, typeof(GUITexture), typeof(Transparent_Back));
		GameObject menuMusic = SceneKit.Prefab("MenuMusic", "MenuMusic", typeof(AudioSource), typeof(MenuMusic));
		player.transparent_back = transparent;
		player.menu_music = menuMusic;
		player.game_music = SceneKit.Prefab("GameMusic", "GameMusic", typeof(AudioSource));
		// The rain music shares the "GameMusic" tag with the plain game music.
		player.game_music_rain = SceneKit.Prefab("GameMusicRain", "GameMusic", typeof(AudioSource));
		player.game_music_rain_strom = SceneKit.Prefab("RainStrom", "RainStrom", typeof(AudioSource));
		player.siren_music = SceneKit.Prefab("Siren", null, typeof(AudioSource));

		player.speed_GO = SceneKit.Object("Speed");
		player.speedText = player.speed_GO.AddComponent<Text>();
		player.distance_GO = SceneKit.Object("Distance");
		player.distanceText = player.distance_GO.AddComponent<Text>();
		player.killed_GO = SceneKit.Object("Killed");
		player.killed_text = player.killed_GO.AddComponent<Text>();
		// HudText objects start inactive, unlike the speed, distance and killed texts above.
		player.oppositeTime_GO = HudText("Oppositedirection_time");
		player.speedCash_GO = HudText("DailyBonus_Cash");
		player.opponentDist_GO = HudText("OpponentDistance");
		player.resume_countdown = SceneKit.Object("ResumeCountDown").AddComponent<Text>();
		player.pauseBtn_GO = SceneKit.Object("PauseButton");
		player.pauseBtn_GO.AddComponent<Image>();
		player.pauseMenu_Obj = SceneKit.Object("PauseMenu");
		SceneKit.Script<SetFontSizeAndTextPlayGame>(player.pauseMenu_Obj);
		player.fadeObject = SceneKit.Object("FadeCanvas");
		player.fadeObject_script = player.fadeObject.AddComponent<FadingCanvasScript>();
		// The fading script and the Animator it is given sit on the same FadeCanvas object.
		player.fadeObject_script.anim = player.fadeObject.AddComponent<Animator>();
		player.directionallight1 = SceneKit.Object("Light1");
		player.directionallight2 = SceneKit.Object("Light2");
		player.directionallight3 = SceneKit.Object("Light3");
		player.directionallight4 = SceneKit.Object("Light4");
		foreach (GameObject light in new[] { player.directionallight1, player.directionallight2, player.directionallight3, player.directionallight4 }) light.AddComponent<Light>();

		player.timeLeft_GO = SceneKit.Object("TimeLeft");
		// The countdown text is a child of TimeLeft, and its script is given both its own Text and
		// the parent object.
		player.timeLeft_text_GO = SceneKit.Object("TimeLeftText", null, true, player.timeLeft_GO.transform);
		player.timeTrail_script = player.timeLeft_text_GO.AddComponent<Time_CountDown_MyScript>();
		player.timeTrail_script.timeLeft_Text = player.timeLeft_text_GO.AddComponent<Text>();
		player.timeTrail_script.timeLeft_GO = player.timeLeft_GO;

		player.inputController_GO = SceneKit.Object("InputController");
		Transform controls = player.inputController_GO.transform;
		// The arrows start inactive under the controls, and the brake pedal's script is given
		// them.
		GameObject arrows = Pedal("Arrows", controls, false);
		arrows.AddComponent<LeftArrow_Script>();
		GameObject brake = Pedal("BrakePedal", controls);
		brake.AddComponent<TouchButtonLeft_Script>().arrows_GO = arrows;
		GameObject accel = Pedal("AccelPedal", controls);
		TouchButtonRight_Script accelScript = accel.AddComponent<TouchButtonRight_Script>();
		accelScript.nitro_GO = SceneKit.Object("Nitro", null, true, controls);
		accelScript.nitro_GO.AddComponent<GUITexture>();
		accelScript.nitroPercent_GO = HudText("NitroPercent");
		// The accelerator script is filled only after its nitro object and percentage text are
		// set.
		SceneKit.Fill(accelScript);
		// CheckAndActivateAutoAccel lives on its own Controls object and is given both pedal
		// objects.
		CheckAndActivateAutoAccel pedals = SceneKit.Script<CheckAndActivateAutoAccel>("Controls");
		pedals.brakePedal = brake;
		pedals.accelPedal = accel;

		// Each board is a hidden object whose script shares the transparent back and menu music
		// with the player.
		player.gameOverScreen_GO = Board<GameOver_ScoreBoard>("GameOver", transparent, menuMusic);
		player.challengeScreen_GO = Board<Challenge_ScoreBoard>("ChallengeBoard", transparent, menuMusic);
		player.policeChaseScreen_GO = Board<PoliceChase_Screen>("PoliceChaseBoard", transparent, menuMusic);
		player.oneOnOne_GO = Board<OneOnOne_Script>("OneOnOneBoard", transparent, menuMusic);
		player.leaderboard_acheivements_android = SceneKit.Prefab("Leaderboard_Android", null, typeof(LeaderBoard_Andorid_Script));
		player.leaderboard_acheivements_ios = SceneKit.Prefab("Leaderboard_IOS", null, typeof(Leaderboard_IOS_Script));
		SceneKit.Fill(player);

		GameObject coins = SceneKit.Object("Coins");
		coins.AddComponent<GUIText>();
		coins.AddComponent<AudioSource>();
		CoinsScore_MyScript coinsScript = coins.AddComponent<CoinsScore_MyScript>();
		coinsScript.carControlScript = prefabControl;
		// The coins script also points at the prefab's CarControl_MyScript, like the score board
		// and the player.
		coinsScript.instance = coinsScript;

		CreateRoad road = SceneKit.Object("CreateRoad", "CreateRoad").AddComponent<CreateRoad>();
		road.road = SceneKit.Prefab("Road", null, typeof(MeshRenderer), typeof(DestroyRoadOnCarPass));
		SceneKit.Fill(road);
		CreateTerrian_MyScript terrain = SceneKit.Object("CreateTerrian", "CreateTerrian").AddComponent<CreateTerrian_MyScript>();
		// Each location has five pieces in one order: a whole piece, two tunnel halves, then two
		// bridge halves. For example, "Day_Tunnel1" and "Day_Bridge1" get DestroyBridgeOnCarPass,
		// while "Buildings_Junction", "Day_Tunnel2" and "Day_Bridge2" get DestroyTerrianOnCarPass.
		terrain.day_env = new[] { "Buildings_Junction", "Day_Tunnel1", "Day_Tunnel2", "Day_Bridge1", "Day_Bridge2" }.Select(n => Scenery(n, terrain)).ToArray();
		terrain.desert_env = new[] { "Desert_Houses", "Desert_Tunnel1", "Desert_Tunnel2", "Desert_Bridge1", "Desert_Bridge2" }.Select(n => Scenery(n, terrain)).ToArray();
		terrain.snow_env = new[] { "Snow_Junction", "Snow_Tunnel1", "Snow_Tunnel2", "Snow_Bridge1", "Snow_Bridge2" }.Select(n => Scenery(n, terrain)).ToArray();

		// The sky ahead of the camera, with each location's sky and fog.
		GameObject sky = SceneKit.Object("Sky");
		sky.AddComponent<MeshRenderer>().material = new Material("Sky");
		SetSkyColorTextureAndFogColor skyScript = sky.AddComponent<SetSkyColorTextureAndFogColor>();
		// The sky script gets the camera object shared with the follow script and the player.
		skyScript.camera_GO = cam;
		skyScript.dayFogColor = new Color(0.75f, 0.85f, 0.95f);
		skyScript.desertFogColor = new Color(0.9f, 0.8f, 0.6f);
		skyScript.rainFogColor = new Color(0.5f, 0.5f, 0.55f);
		skyScript.snowFogColor = new Color(0.95f, 0.95f, 1f);
		skyScript.nightFogColor = new Color(0.05f, 0.05f, 0.15f);
		SceneKit.Fill(skyScript);
	}

	// The player's car, one prefab for every car of the list: body, wheel colliders, the four
	// tagged wheels it swaps for the chosen ones, and the overtake detectors with their points.
	static GameObject PlayerCarPrefab(PlayerCar_MyScript player, MainScoreBoard_MyScript scoreBoard, Camera camera)
	{
		GameObject car = SceneKit.Prefab("PlayerCar_Car", "Car", typeof(BoxCollider));
		// This mass of 50000 is 500 times the traffic cars' mass of 100 set in TrafficPrefab.
		car.AddComponent<Rigidbody>().mass = 50000;
		CarControl_MyScript control = car.AddComponent<CarControl_MyScript>();
		control.playercar_Script = player;
		control.mainScoreBoard_Script = scoreBoard;
		// References to the car and its parts point inside the prefab, so Instantiate remaps them
		// onto each copy. The player, score board and camera lie outside it, so every copy shares
		// them.
		control.playerCar_Transform = car.transform;
		control.carbody = Part("CarBody", car, "CarBody");
		control.frontLeft_wheel = Part("FL_Collider", car).AddComponent<WheelCollider>();
		control.frontRight_wheel = Part("FR_Collider", car).AddComponent<WheelCollider>();
		control.rearLeft_wheel = Part("RL_Collider", car).AddComponent<WheelCollider>();
		control.rearRight_wheel = Part("RR_Collider", car).AddComponent<WheelCollider>();
		// These tags are the same four the garage car's tyres carry: CarTier_FL, CarTier_FR,
		// CarTier_RL and CarTier_RR.
		control.frontLeft_Trans = Part("FL_Tier", car, "CarTier_FL").transform;
		control.frontRight_Trans = Part("FR_Tier", car, "CarTier_FR").transform;
		control.rearLeft_Trans = Part("RL_Tier", car, "CarTier_RL").transform;
		control.rearRight_Trans = Part("RR_Tier", car, "CarTier_RR").transform;
		control.rearNumberPlate = Part("NumberPlate", car).AddComponent<Text>();
		// ModeParts receives the control script before SceneKit.Fill runs on it.
		ModeParts(control);
		SceneKit.Fill(control);
		// One paint and brake-light script for every car of the list: it paints the body with the
		// selected car's paint and lights the brakes while braking.
		ShowBrakeLightsOnApply_Audi_R8_V10 lights = car.AddComponent<ShowBrakeLightsOnApply_Audi_R8_V10>();
		// The body renderer goes on the CarBody part made for the control script above, so both
		// scripts share that object.
		lights.carBody_Renderer = control.carbody.AddComponent<MeshRenderer>();
		lights.carBodyTemp_Renderer = Part("CarBodyTemp", car).AddComponent<MeshRenderer>();
		lights.carBrakes_Renderer = Part("BrakeLights", car).AddComponent<MeshRenderer>();
		lights.brakeLightShaft_GO = Part("BrakeLightShaft", car);
		// The brake light shaft starts inactive in the prefab, and copies keep that state because
		// Instantiate copies each object's own active flag.
		lights.brakeLightShaft_GO.SetActive(false);
		SceneKit.Fill(lights);
		SkidMark_MyScript skids = car.AddComponent<SkidMark_MyScript>();
		// The skid script gets the prefab root and its control script, both of which are remapped
		// to the copy's own when the car is instantiated.
		skids.car = car;
		skids.car_script = control;
		SceneKit.Fill(skids);

		// The points come before the detectors, so they are set up before the detectors show them.
		GameObject[] points = new[] { "OvertakePointLeft1", "OvertakePointLeft2", "OvertakePointRight1", "OvertakePointRight2" }.Select(name =>
		{
			GameObject point = Part(name, car);
			point.AddComponent<AudioSource>();
			ShowOrHideOvertakePoint_MyScript pointScript = point.AddComponent<ShowOrHideOvertakePoint_MyScript>();
			pointScript.tm = point.AddComponent<GUIText>();
			pointScript.score_script = scoreBoard;
			// The camera is a scene object outside the prefab, so the points of every spawned car
			// share it.
			pointScript.maincamera = camera;
			pointScript.car = car;
			return point;
		}).ToArray();
		GameObject leftGO = Part("OvertakeDetectLeft", car, "OvertakeDetectLeft");
		GameObject rightGO = Part("OvertakeDetectRight", car, "OvertakeDetectRight");
		AddOvertakeScore_Left left = leftGO.AddComponent<AddOvertakeScore_Left>();
		AddOvertakeScore_Right right = rightGO.AddComponent<AddOvertakeScore_Right>();
		// Both detectors report to the same score board, and both get all four point objects.
		left.mainScoreBoard_Script = right.mainScoreBoard_Script = scoreBoard;
		// The left detector holds the right one as an object in two fields and as a script. The
		// right detector holds only the left object and no script.
		left.rightOvertakeDetect = left.overtake_RightGO = rightGO;
		left.rightOvertakeDetect_Script = right;
		right.overtake_LeftGO = leftGO;
		left.overtakePointLeft_GO1 = right.overtakePointLeft_GO1 = points[0];
		left.overtakePointLeft_GO2 = right.overtakePointLeft_GO2 = points[1];
		left.overtakePointRight_GO1 = right.overtakePointRight_GO1 = points[2];
		left.overtakePointRight_GO2 = right.overtakePointRight_GO2 = points[3];
		// The points array keeps the order Left1, Left2, Right1, Right2. The left detector's two
		// point scripts therefore come from the left points, and the right detector's from the
		// right points.
		left.showOrHidePointScript1 = points[0].GetComponent<ShowOrHideOvertakePoint_MyScript>();
		left.showOrHidePointScript2 = points[1].GetComponent<ShowOrHideOvertakePoint_MyScript>();
		right.showOrHidePointScript1 = points[2].GetComponent<ShowOrHideOvertakePoint_MyScript>();
		right.showOrHidePointScript2 = points[3].GetComponent<ShowOrHideOvertakePoint_MyScript>();
		SceneKit.Fill(left);
		SceneKit.Fill(right);
		return car;
	}

	// A traffic car of the pool: its brake sensor ahead, lane-change sensors, indicators, lights
	// and shadow.
	static GameObject TrafficPrefab(string name)
	{
		// Traffic cars are tagged "Traffic", the tag the online road-block prefab also carries.
		GameObject car = SceneKit.Prefab(name, "Traffic", typeof(BoxCollider));
		TrafficScript traffic = car.AddComponent<TrafficScript>();
		traffic.traffic_RigidBody = car.AddComponent<Rigidbody>();
		traffic.traffic_RigidBody.mass = 100;
		traffic.trafficTransform = car.transform;
		traffic.collisiondetector_obj = Part("CollisionDetector", car);
		// The brake sensor sits on its own detector part but is given the car root as car_body.
		traffic.traffic_brake = traffic.collisiondetector_obj.AddComponent<TrafficCar_Brake>();
		traffic.traffic_brake.car_body = car;
		traffic.leftCollider = Part("LeftCollider", car);
		traffic.leftCheck = traffic.leftCollider.AddComponent<LeftTrafficCheck>();
		traffic.rightCollider = Part("RightCollider", car);
		traffic.rightCheck = traffic.rightCollider.AddComponent<RightTrafficCheck>();
		traffic.left_indicator = Part("LeftIndicator", car);
		traffic.left_indicator.AddComponent<MeshRenderer>();
		traffic.right_indicator = Part("RightIndicator", car);
		traffic.right_indicator.AddComponent<MeshRenderer>();
		traffic.headlights = Part("Headlights", car);
		traffic.car_shadow = Part("Shadow", car).transform;
		traffic.trafficCar_Body = Part("Body", car);
		SceneKit.Fill(traffic);
		return car;
	}

	// A piece of scenery. Of a tunnel's or bridge's two halves, which share one slot, the first
	// only hides once passed; the second asks for the next piece, as a whole slot does.
	static GameObject Scenery(string name, CreateTerrian_MyScript terrain)
	{
		GameObject piece = SceneKit.Prefab(name);
		// Only the last character decides. Names ending in "1" get DestroyBridgeOnCarPass; every
		// other name, including junctions and houses, gets DestroyTerrianOnCarPass.
		if (name.EndsWith("1")) piece.AddComponent<DestroyBridgeOnCarPass>().terrian_script = terrain;
		else piece.AddComponent<DestroyTerrianOnCarPass>().terrian_script = terrain;
		// Fill is given the piece's MonoBehaviour, the script added just above.
		SceneKit.Fill(piece.GetComponent<MonoBehaviour>());
		return piece;
	}

	// A result board, hidden until the run ends.
	static GameObject Board<T>(string name, GameObject transparent, GameObject menuMusic) where T : MonoBehaviour
	{
		GameObject board = SceneKit.Object(name, null, false);
		T script = board.AddComponent<T>();
		// The two fields are looked up by name on T, so each board type used here must declare
		// public transparent_back and menu_music fields.
		typeof(T).GetField("transparent_back").SetValue(script, transparent);
		typeof(T).GetField("menu_music").SetValue(script, menuMusic);
		SceneKit.Fill(script);
		return board;
	}

	// A GUIText of the HUD that the scripts switch on when the mode uses it.
	static GameObject HudText(string name)
	{
		GameObject text = SceneKit.Object(name, null, false);
		text.AddComponent<GUIText>();
		text.AddComponent<SetGameScoreFontSize>();
		return text;
	}

	// A screen button of the controls: a GUITexture placed by its pixel inset from the centre.
	static GameObject Pedal(string name, Transform parent, bool active = true)
	{
		GameObject pedal = SceneKit.Object(name, null, active, parent);
		pedal.transform.position = new Vector3(0.5f, 0.5f, 0);
		// The centre position and zero scale leave the GUITexture's size and place to its pixel
		// inset alone.
		pedal.transform.localScale = Vector3.zero;
		pedal.AddComponent<GUITexture>();
		return pedal;
	}

	// A child of a prefab, kept outside the scene with it.
	static GameObject Part(string name, GameObject parent, string tag = null)
	{
		// Host.Prefab makes the part outside the scene, so it gets no callbacks of its own.
		GameObject part = Host.Prefab(name);
		// The tag is set only when one is given.
		if (tag != null) part.tag = tag;
		// Parenting makes the part travel with the prefab when Instantiate copies it, with
		// references to it remapped onto the copy's part.
		part.transform.SetParent(parent.transform);
		return part;
	}
}
