using TouchControlsKit;
using UnityEngine;
using Xunit;

// The online race over the Photon stand-in: the race, its result and pause.
public class OnlineTests : GameTest
{
	// The scene with 1000 coins and a bet of 100, then what RandomMatchmaker does (it
	// waits on the native plug-ins' stand-ins): the player's car made in the room, a second player
	// coming in, the race started. Gives the player's car.
	static VehicleController_OnlineScript Race()
	{
		PlayerPrefs.SetString("GameType", "Online");
		PlayerPrefs.SetInt("TotalCoins", 1000);
		PlayerPrefs.SetInt("BetAmount", 100);
		Host.LoadScene("PlayGame_Online");
		GameObject car = PhotonNetwork.Instantiate(Scenes.OnlineCar, Vector3.zero, Quaternion.identity, 0);
		car.tag = "Car";
		SceneKit.Find<OnlineGame_Script>().gameObject.SetActive(true);
		PhotonNetwork.OtherPlayerJoins(Scenes.OnlineCar);
		Host.Frames(2);
		car.GetComponent<VehicleController_OnlineScript>().opponentFound();
		return car.GetComponent<VehicleController_OnlineScript>();
	}

	// The opponent's car sends where it is and who drives it.
	static void OpponentAt(float z)
	{
		PhotonNetwork.OtherPlayerSends(new Vector3(54.74f, -1.33f, z), Quaternion.identity, "Rival", "None", "Google");
	}

	static OneOnOne_OnlineScript Result()
	{
		Assert.True(Host.RunUntil(() => SceneKit.Find<OneOnOne_OnlineScript>() != null, 10));
		return SceneKit.Find<OneOnOne_OnlineScript>();
	}

	[Fact]
	public void TheRaceRunsAndThePlayerWinsOnceFarEnoughAhead()
	{
		VehicleController_OnlineScript car = Race();
		TCKInput.SetAxis("DPad_TILTING_ACCELRATION", AxisType.Y, 1f);
		Host.RunFor(1);
		Assert.True(car.currentSpeed >= car.topSpeed - 3);
		Assert.Equal(car.currentSpeed + "Kmph", SceneKit.Find<OnlineGame_Script>().speed_text.text);
		Assert.False(GameObject.Find("Waiting"));
		Assert.Null(GameObject.FindWithTag("GameOver"));

		// The gap grows from under 500 to 600 between two checks.
		OpponentAt(car.transform.position.z - 300);
		OneOnOne_OnlineScript result = Result();
		Assert.Equal("YOU WON !!!", result.OneOnOneStatus_titile.text);
		Assert.Equal("200", result.OneOnOne_cash.text);
		Assert.Equal(1200, PlayerPrefs.GetInt("TotalCoins", 0));
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void ACrashLosesAndTheBoardsMenuLeavesForTheGarage()
	{
		VehicleController_OnlineScript car = Race();
		car.SendMessage("OnTriggerEnter", SceneKit.Object("TrafficCar", "Traffic").AddComponent<Collider>());
		OneOnOne_OnlineScript result = Result();
		Assert.Equal("YOU LOSE !!!", result.OneOnOneStatus_titile.text);
		Assert.Equal("YOU CRASHED", result.OneOnOne_mess.text);
		Assert.Equal("-100", result.OneOnOne_cash.text);
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoins", 0));
		result.menuButtonClicked();
		Host.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void PauseFreezesTheRaceResumeRestartsItAndMenuLeavesForTheGarage()
	{
		VehicleController_OnlineScript car = Race();
		OnlineGame_Script hud = SceneKit.Find<OnlineGame_Script>();
		hud.pauseButtonClicked();
		float z = car.transform.position.z;
		Host.RunFor(1);
		Assert.Equal(z, car.transform.position.z);
		hud.optionsButtonClicked();
		Assert.True(hud.optionsMenu_Obj.activeSelf);
		Assert.False(hud.pauseMenu_Obj.activeSelf);

		hud.resumeButtonClicked();
		Host.RunFor(1);
		Assert.True(car.transform.position.z > z + 10);
		Assert.False(hud.optionsMenu_Obj.activeSelf);
		Assert.True(hud.pauseBtn_GO.activeInHierarchy && hud.speed_GO.activeSelf);
		Assert.Equal(Vector3.one, hud.inputController_GO.transform.localScale);

		hud.pauseButtonClicked();
		hud.menuButtonClicked();
		Host.Frame();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("CarUpgrade", PlayerPrefs.GetString("LoadLevel", ""));
	}
}
