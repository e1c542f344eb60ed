/*
 * Plays the online one-on-one race, with PhotonNetwork's OtherPlayerJoins, OtherPlayerSends and
 * OtherPlayerLeaves acting as the remote player. Load sets up an Android phone betting 100 of 1000
 * coins and loads PlayGame_Online. Race adds the opponent and waits for road blocks, and Result
 * waits up to 10 seconds for the result screen. Outcomes are read from that screen's texts and
 * from TotalCoins: the bet is taken when the race starts, and a win pays twice the bet.
 */
using System.Linq;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The online race over the Photon stand-in: matchmaking, the race and its result, pause.
public class OnlineTests : GameTest
{
	// The scene as the engine starts it on a phone, after a bet of 100 out of 1000 coins.
	static void Load()
	{
		// With these numbers the totals come to 900 after a loss and 1100 after a win.
		Application.platform = RuntimePlatform.Android;
		PlayerPrefs.SetString("GameType", "Online");
		PlayerPrefs.SetInt("TotalCoins", 1000);
		PlayerPrefs.SetInt("BetAmount", 100);
		Host.LoadScene("PlayGame_Online");
	}

	// A second player comes into the room in another of the garage's cars; runs until the race
	// starts (its road blocks are placed) and gives the player's car.
	static VehicleController_OnlineScript Race()
	{
		Load();
		// The player's car must exist before the opponent joins, and OpponentAt(0) then gives the
		// opponent a first position.
		Assert.True(Host.RunUntil(() => GameObject.FindWithTag("Car") != null));
		PhotonNetwork.OtherPlayerJoins("PlayerCar_Koenigsegg_Agera");
		OpponentAt(0);
		// The appearance of Traffic-tagged road blocks is taken as the sign that the race has
		// started.
		Assert.True(Host.RunUntil(() => GameObject.FindWithTag("Traffic") != null));
		return GameObject.FindWithTag("Car").GetComponent<VehicleController_OnlineScript>();
	}

	// The opponent's car sends where it is and who drives it.
	static void OpponentAt(float z)
	{
		// Position, rotation and three strings are sent together, and the first string is the name
		// shown for the opponent.
		PhotonNetwork.OtherPlayerSends(new Vector3(54.74f, -1.33f, z), Quaternion.identity, "Rival", "None", "Google");
	}

	static OneOnOne_OnlineScript Result()
	{
		// RunUntil gets a 10-second limit, and the assert fails the test if the result screen
		// never appears.
		Assert.True(Host.RunUntil(() => SceneKit.Find<OneOnOne_OnlineScript>() != null, 10));
		return SceneKit.Find<OneOnOne_OnlineScript>();
	}

	[Fact]
	public void WithNoOpponentTheRaceFallsBackToTheOfflineOneOnOne()
	{
		Load();
		Text waiting = GameObject.Find("Waiting").GetComponent<Text>();
		Host.Frame();
		Assert.Equal("CONNECTING ...", waiting.text);
		Assert.StartsWith("asia", PhotonNetwork.ServerAddress);
		Assert.True(Host.RunUntil(() => waiting.text.StartsWith("SEARCHING"), 20));
		Assert.Equal("SEARCHING FOR OPPONENT ...  ( v1.0 )", waiting.text);
		// With no opponent the client first connects to an asia address, then moves to a us one
		// while searching. The version tag is part of the expected text.
		Assert.StartsWith("us", PhotonNetwork.ServerAddress);
		Assert.NotNull(GameObject.FindWithTag("Car"));

		Host.RunFor(24);
		Assert.True(PhotonNetwork.connected);
		Host.RunFor(1);
		// Counted from the start of the search, the connection holds for 24 seconds and is dropped
		// within the next second, when the text turns to waiting.
		Assert.False(PhotonNetwork.connected);
		Assert.Equal("WAITING FOR OPPONENT ...", waiting.text);
		Assert.Empty(Debug.errors);
		RunUntilLoaded("PlayGame");
		// After disconnecting the game falls back to an offline one-on-one in PlayGame and
		// rewrites GameMode and GameType to match.
		Assert.Equal("OneOnOne", PlayerPrefs.GetString("GameMode", ""));
		Assert.Equal("Offline", PlayerPrefs.GetString("GameType", ""));
	}

	[Fact]
	public void AnOpponentJoinsTheBetIsTakenAndThePlayerWinsOnceFarEnoughAhead()
	{
		PlayerPrefs.SetString("SelectedCar", "Dodge_Ram_Offroad");
		VehicleController_OnlineScript car = Race();
		Assert.Equal("Rival", SceneKit.Find<PlayerAndOpponentDetails_Script>().opponentName_text.text);
		// The bet is taken as soon as the race starts (1000 - 100 = 900), and the game counts as
		// played.
		Assert.Equal(900, PlayerPrefs.GetInt("TotalCoins", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalGamesPlayed", 0));
		TCKInput.SetAxis("DPad_TILTING_ACCELRATION", AxisType.Y, 1f);
		Host.RunFor(1);
		// Full throttle on the touch-controls axis brings the speed within 3 of top speed in a
		// second, and the HUD shows it with a Kmph suffix.
		Assert.True(car.currentSpeed >= car.topSpeed - 3);
		Assert.Equal(car.currentSpeed + "Kmph", SceneKit.Find<OnlineGame_Script>().speed_text.text);
		Assert.Null(GameObject.FindWithTag("GameOver"));

		// Steering left moves the car as far in a tenth of a second at 120 frames a second as at 60.
		Input.acceleration = new Vector3(-0.2f, 0, 0);
		float x = car.transform.position.x;
		Host.RunFor(0.1f);
		float shift = x - car.transform.position.x;
		Host.frameTime = 1f / 120;
		Host.RunFor(0.1f);
		// The second tenth must move the car by 80 to 120 percent of the first, so steering is
		// scaled by frame time and not applied per frame.
		Assert.InRange(x - car.transform.position.x - shift, 0.8f * shift, 1.2f * shift);
		Input.acceleration = Vector3.zero;
		Host.frameTime = 1f / 60;

		// The gap grows from under 500 to 600 between two checks.
		OpponentAt(car.transform.position.z - 300);
		// A win pays twice the bet: the screen shows 200, and the total goes from 900 to 1100.
		OneOnOne_OnlineScript result = Result();
		Assert.Equal("YOU WON !!!", result.OneOnOneStatus_titile.text);
		Assert.Equal("200", result.OneOnOne_cash.text);
		Assert.Equal(1100, PlayerPrefs.GetInt("TotalCoins", 0));
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void ThePlayerFarBehindLosesTheBet()
	{
		VehicleController_OnlineScript car = Race();
		// An opponent 300 ahead wins. The screen shows minus the bet, and the 900 already debited
		// stays.
		OpponentAt(car.transform.position.z + 300);
		OneOnOne_OnlineScript result = Result();
		Assert.Equal("YOU LOSE !!!", result.OneOnOneStatus_titile.text);
		Assert.Equal("-100", result.OneOnOne_cash.text);
		Assert.Equal(900, PlayerPrefs.GetInt("TotalCoins", 0));
	}

	// Each block shows the sign of its lane, the lanes from left to right.
	[Fact]
	public void EachRoadBlockShowsTheSignOfItsLane()
	{
		Race();
		Host.RunFor(1);
		// Pairs each block's x with its four lane signs, 1 for active and 0 for inactive, from the
		// left corner to the right corner.
		var signs = GameObject.FindGameObjectsWithTag("Traffic").Select(block => block.GetComponent<RoadBlocker_Script>()).Select(b =>
			(b.transform.position.x, new[] { b.leftCorner_sign, b.centerLeft_sign, b.centerRight_sign, b.rightCorner_sign }.Select(s => s.activeSelf ? 1 : 0)));
		// Sorted by x and reduced to distinct patterns, the blocks from left to right must each
		// light only their own lane, so the leftmost shows 1000.
		Assert.Equal(new[] { "1000", "0100", "0010", "0001" }, signs.OrderBy(b => b.x).Select(b => string.Concat(b.Item2)).Distinct());
	}

	[Fact]
	public void ACrashLosesTheBetAndTheOpponentLeavingWinsIt()
	{
		VehicleController_OnlineScript car = Race();
		// A crash is made by sending OnTriggerEnter with a road block's collider.
		car.SendMessage("OnTriggerEnter", GameObject.FindWithTag("Traffic").GetComponent<Collider>());
		OneOnOne_OnlineScript result = Result();
		Assert.Equal("YOU LOSE !!!", result.OneOnOneStatus_titile.text);
		Assert.Equal("YOU CRASHED", result.OneOnOne_mess.text);
		Assert.Equal(900, PlayerPrefs.GetInt("TotalCoins", 0));
		result.menuButtonClicked();
		Host.Frame();
		// The result screen's menu button goes through the Loading scene.
		Assert.Equal("Loading", Application.loadedLevelName);

		Race();
		// Race runs Load again, which resets the coins to 1000, so the opponent leaving gives 1000
		// - 100 + 200 = 1100.
		PhotonNetwork.OtherPlayerLeaves();
		result = Result();
		Assert.Equal("YOU WON !!!", result.OneOnOneStatus_titile.text);
		Assert.Equal("OPPONENT LEFT THE RACE", result.OneOnOne_mess.text);
		Assert.Equal(1100, PlayerPrefs.GetInt("TotalCoins", 0));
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
		// While paused, the car's z is unchanged after a full second.
		Assert.Equal(z, car.transform.position.z);
		hud.optionsButtonClicked();
		Assert.True(hud.optionsMenu_Obj.activeSelf);
		// Options replaces the pause menu instead of stacking on it.
		Assert.False(hud.pauseMenu_Obj.activeSelf);

		hud.resumeButtonClicked();
		Host.RunFor(1);
		Assert.True(car.transform.position.z > z + 10);
		Assert.False(hud.optionsMenu_Obj.activeSelf);
		Assert.True(hud.pauseBtn_GO.activeInHierarchy && hud.speed_GO.activeSelf);
		// Resume closes options and restores the HUD. A second later the car is more than 10
		// further on, and the input controls are back at full scale.
		Assert.Equal(Vector3.one, hud.inputController_GO.transform.localScale);

		hud.pauseButtonClicked();
		hud.menuButtonClicked();
		Host.Frame();
		// Menu from pause puts the time scale back to 1 and leaves through Loading with CarUpgrade
		// as the target.
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("CarUpgrade", PlayerPrefs.GetString("LoadLevel", ""));
	}
}
