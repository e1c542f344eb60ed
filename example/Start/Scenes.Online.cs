// The online race scene: RandomMatchmaker with its waiting text, the race HUD (OnlineGame_Script,
// shown once in a room), the "you against your opponent" panel, the road blocks it starts with the
// race with a sign for each lane, and the car prefab that PhotonNetwork.Instantiate makes for
// either player, one model under the name of each of the garage's cars.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	public static void PlayGame_Online()
	{
		SceneKit.Camera();
		// The canvas is tagged "Play_CanvasGO" and parents the waiting text, top bar, controls,
		// speed text, HUD, menus and the player-and-opponent panel.
		Transform canvas = SceneKit.Object("PlayCanvas", "Play_CanvasGO").transform;
		GameObject waiting = SceneKit.Object("Waiting", "Waiting_GO", true, canvas);
		waiting.AddComponent<Text>();
		GameObject topBack = SceneKit.Object("TopBack", null, true, canvas);
		GameObject inputControls = SceneKit.Object("InputControls", null, true, canvas);
		SceneKit.Object("NitroBar", "NitroBar", true, inputControls.transform).AddComponent<Image>();
		GameObject speed = SceneKit.Object("Speed", null, true, canvas);

		// The HUD object starts inactive, so OnlineGame_Script gets no Awake or OnEnable until the
		// object is activated.
		GameObject screen = SceneKit.Object("OnlineScreen", "OnlineGame_GO", false, canvas);
		OnlineGame_Script hud = screen.AddComponent<OnlineGame_Script>();
		hud.pauseBtn_GO = SceneKit.Object("PauseButton", "PauseButton", true, topBack.transform);
		hud.inputController_GO = inputControls;
		hud.speed_GO = speed;
		// speed_GO and speed_text are one object: the Text is added to the speed object made
		// above.
		hud.speed_text = speed.AddComponent<Text>();
		hud.pauseMenu_Obj = SceneKit.Object("PauseMenu", null, false, canvas);
		hud.optionsMenu_Obj = SceneKit.Object("OptionsMenu", null, false, canvas);
		hud.transparent_back = SceneKit.Object("TransparentBack");
		hud.transparent_back.AddComponent<GUITexture>();
		hud.menu_music = SceneKit.Prefab("MenuMusic", "MenuMusic", typeof(AudioSource), typeof(MenuMusic));
		SceneKit.Fill(hud);

		GameObject matchmaker = SceneKit.Object("RandomMatchmaker");
		// RandomMatchmaker gets the same waiting, HUD, controls, speed and top-bar objects the HUD
		// was built from, so both scripts act on shared objects.
		RandomMatchmaker rm = matchmaker.AddComponent<RandomMatchmaker>();
		rm.waitingText = waiting.GetComponent<Text>();
		rm.waiting_GO = waiting;
		rm.onlineScreen_GO = screen;
		rm.inputControls_GO = inputControls;
		rm.speed_GO = speed;
		rm.topBack_GO = topBack;
		rm.back_Btn = SceneKit.Object("BackButton", null, true, topBack.transform);
		rm.ditanceBar_GO = SceneKit.Object("DistanceBar", null, false, screen.transform);
		// The road-block spawner starts inactive and carries the "CreateTraffic" tag, the same tag
		// the PlayGame scene gives its traffic spawner.
		rm.createRoadBlocks_GO = SceneKit.Object("CreateRoadBlocks", "CreateTraffic", false);
		CreateNewTrafficObject blocks = rm.createRoadBlocks_GO.AddComponent<CreateNewTrafficObject>();
		// The four signs are parts of the road-block prefab. When Instantiate copies it, the
		// copy's RoadBlocker_Script fields are remapped to the copy's own signs rather than the
		// prefab's.
		blocks.roadBarrier_Prefabs = SceneKit.Prefab("RoadBlock", "Traffic", typeof(BoxCollider), typeof(Rigidbody));
		RoadBlocker_Script blocker = blocks.roadBarrier_Prefabs.AddComponent<RoadBlocker_Script>();
		blocker.leftCorner_sign = Part("LeftCornerSign", blocks.roadBarrier_Prefabs);
		blocker.centerLeft_sign = Part("CenterLeftSign", blocks.roadBarrier_Prefabs);
		blocker.centerRight_sign = Part("CenterRightSign", blocks.roadBarrier_Prefabs);
		blocker.rightCorner_sign = Part("RightCornerSign", blocks.roadBarrier_Prefabs);
		rm.playerAndOpponentDetails_GO = SceneKit.Object("PlayerAndOpponentDetails", null, false, canvas);
		rm.playerAndOpponentScript = SceneKit.Script<PlayerAndOpponentDetails_Script>(rm.playerAndOpponentDetails_GO);
		rm.playerAndOpponentScript.randomMatchmaker_GO = matchmaker;
		rm.onlineOpponentIconScript = SceneKit.Script<OnlineOpponentIcon>("OpponentIcon");
		SceneKit.Script<Online_PlayerIcon>("PlayerIcon");

		// The driving script and the two scripts that follow it reference the prefab's own parts,
		// which Instantiate remaps onto each spawned copy.
		GameObject car = SceneKit.Prefab("PlayerCar", null, typeof(Rigidbody), typeof(PhotonView), typeof(CarUpgradeLevel_SetandGet), typeof(NetworkPlayerMove));
		VehicleController_OnlineScript vehicle = car.AddComponent<VehicleController_OnlineScript>();
		vehicle.myPhotonView = car.GetComponent<PhotonView>();
		vehicle.carProperties = car.GetComponent<CarUpgradeLevel_SetandGet>();
		vehicle.carbody = Part("CarBody", car);
		vehicle.tempBody_GO = Part("TempBody", car);
		vehicle.mainBody_GO = Part("MainBody", car);
		vehicle.oneOnOneGameOver_GO = SceneKit.Prefab("OneOnOneGameOver", "GameOver", typeof(RectTransform), typeof(OneOnOne_OnlineScript));
		car.AddComponent<showBrakeLightsOnApply_Online>().vehicleControl_script = vehicle;
		car.AddComponent<RotateCarSteeringWheel_Script>().vehicleScript = vehicle;
		// Every script on the car is filled only after all of the above. The same prefab is then
		// registered under "PlayerCar_" plus each name in a fresh CarUpgradeScreen_MyScript's
		// private carslist, which holds whatever that field's initializer gives.
		foreach (MonoBehaviour script in car.GetComponents<MonoBehaviour>()) SceneKit.Fill(script);
		// RandomMatchmaker.OnJoinedRoom instantiates "PlayerCar_" plus the car chosen in the garage.
		foreach (string name in (string[])typeof(CarUpgradeScreen_MyScript).GetField("carslist", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(new CarUpgradeScreen_MyScript()))
			PhotonNetwork.prefabs["PlayerCar_" + name] = car;
	}
}
