// What the PlayGame scene holds for its modes: the police chase's thief car with its sensors and
// the CAPTURED and CRIMINAL LOST banners, the challenge's cash-prize banner, and on the car prefab
// the one-on-one opponent (its AI, sensors and plate) and the extra-life offer with its ad status
// and game-over board.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void ModeObjects(PlayerCar_MyScript player, CreateNewTrafficObject traffic)
	{
		player.theifCaptured_GO = Placed(Banner<ShowTheifBusted>("TheifCaptured"));
		player.showCashPrize = Banner<ShowChallengeCash_Script>("CashPrize");

		GameObject thief = SceneKit.Prefab("TheifCar", "TheifCar", typeof(BoxCollider));
		// A car's mass, which its push of 1500 below its bottom speed gets going from its start or
		// a stop.
		thief.AddComponent<Rigidbody>().mass = 1500;
		TheifCar_Script thiefScript = thief.AddComponent<TheifCar_Script>();
		TheifCar_BrakeCheck brake = Sensor<TheifCar_BrakeCheck>("BrakeCheck", thief);
		TheifCar_TurnCheck turn = Sensor<TheifCar_TurnCheck>("TurnCheck", thief);
		brake.theifCar = turn.theifCar = thief;
		thiefScript.collisiondetector_obj = brake.gameObject;
		thiefScript.turndetector_obj = turn.gameObject;
		thiefScript.leftColliderScript = Sensor<LeftTrafficCheck>("LeftCollider", thief);
		thiefScript.rightColliderScript = Sensor<RightTrafficCheck>("RightCollider", thief);
		thiefScript.leftCollider = thiefScript.leftColliderScript.gameObject;
		thiefScript.rightCollider = thiefScript.rightColliderScript.gameObject;
		thiefScript.theifMissed_GO = Banner<ShowTheifMissedText>("TheifMissed");
		traffic.theifCar_GO = Placed(thief);
	}

	static void ModeParts(CarControl_MyScript control)
	{
		GameObject transparent = SceneKit.Prefab("TransparentBack", null, typeof(GUITexture), typeof(Transparent_Back));
		ExtraLife_Script offer = Host.Prefab("ExtraLife").AddComponent<ExtraLife_Script>();
		offer.unityAds_GO = SceneKit.Prefab("UnityAds");
		offer.adsStatus_GO = SceneKit.Prefab("AdStatus", "AdShown_Pending");
		offer.transparent_back = transparent;
		GameOver_ScoreBoard board = Host.Prefab("GameOver").AddComponent<GameOver_ScoreBoard>();
		board.transparent_back = transparent;
		board.menu_music = SceneKit.Prefab("MenuMusic", "MenuMusic", typeof(AudioSource), typeof(MenuMusic));
		SceneKit.Fill(board);
		offer.gameover_GO = board.gameObject;
		offer.repair_yes = new Texture2D(64, 64);
		offer.repair_no = new Texture2D(64, 64);
		control.extraLife_GO = offer.gameObject;

		GameObject opponent = SceneKit.Prefab("OpponentCar", "OpponentCar", typeof(BoxCollider));
		opponent.AddComponent<Rigidbody>().mass = 100;
		OpponentCar_MyScript ai = opponent.AddComponent<OpponentCar_MyScript>();
		ai.topSpeed = 66;
		ai.maxActualTorque = 400;
		OpponentCar_Brake brake = Sensor<OpponentCar_Brake>("BrakeCheck", opponent);
		OpponentCar_TurnCheck turn = Sensor<OpponentCar_TurnCheck>("TurnCheck", opponent);
		brake.oppoCar = turn.oppoCar = opponent;
		ai.collisiondetector_obj = brake.gameObject;
		ai.turndetector_obj = turn.gameObject;
		ai.leftCollider = Sensor<LeftTrafficCheck>("LeftCollider", opponent).gameObject;
		ai.rightCollider = Sensor<RightTrafficCheck>("RightCollider", opponent).gameObject;
		CustomizeOppoentCar_Script looks = opponent.AddComponent<CustomizeOppoentCar_Script>();
		looks.rearNumberPlate = Part("NumberPlate", opponent).AddComponent<Text>();
		control.opponentCar_GO = opponent;
	}

	// A trigger of a prefab, with its script.
	static T Sensor<T>(string name, GameObject car) where T : MonoBehaviour
	{
		GameObject sensor = Part(name, car);
		sensor.AddComponent<BoxCollider>().isTrigger = true;
		return sensor.AddComponent<T>();
	}

	// A prefab of a sliding GUIText banner: its script writes the text and its shadow.
	static GameObject Banner<T>(string name) where T : MonoBehaviour
	{
		GameObject banner = Host.Prefab(name);
		T script = banner.AddComponent<T>();
		foreach (string label in new[] { "text", "textshadow" })
		{
			GameObject part = Part(label, banner);
			part.AddComponent<GUIText>();
			typeof(T).GetField(label).SetValue(script, part);
		}
		return banner;
	}

	// A prefab placed in the scene, switched off until a script shows it.
	static GameObject Placed(GameObject prefab)
	{
		GameObject placed = (GameObject)Object.Instantiate(prefab);
		placed.name = prefab.name;
		placed.SetActive(false);
		return placed;
	}
}
