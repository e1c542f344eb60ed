/*
 * Plays single-player runs in PlayGame through the host's frame loop, checking driving, traffic,
 * scoring, the end of a run, pause, touch pedals, paint and scenery. Begin fills the player, car
 * and board fields from the loaded scene and waits out the countdown, so after any reload it must
 * run again, as the restart test does. StartRun writes DriveDirections before loading: 1 gives
 * one-way traffic and 2 adds oncoming lanes. Crash and Traffic act on objects tagged Traffic, and
 * Shown reads the number before the first space of a label.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The single-player run in the PlayGame scene: countdown, driving, traffic, scoring, the end of
// the run and the pause menu.
public class RunTests : GameTest
{
	/// <summary>
	/// Set by Begin for the scene now loaded and not refreshed by a reload on its own.
	/// </summary>
	PlayerCar_MyScript player;
	CarControl_MyScript car;
	MainScoreBoard_MyScript board;

	// Loads PlayGame and runs the 3-2-1-GO countdown.
	void StartRun(int directions = 1)
	{
		PlayerPrefs.SetInt("DriveDirections", directions);
		Host.LoadScene("PlayGame");
		Begin();
	}

	void Begin()
	{
		player = SceneKit.Find<PlayerCar_MyScript>();
		// The car is read from the static carControl_Instance instead of being found by type.
		car = CarControl_MyScript.carControl_Instance;
		board = SceneKit.Find<MainScoreBoard_MyScript>();
		// Returns once the countdown has set gameStarted, and the assert fails the test if it
		// never does.
		Assert.True(Host.RunUntil(() => player.gameStarted));
	}

	static GameObject[] Traffic() { return GameObject.FindGameObjectsWithTag("Traffic"); }

	/// <summary>
	/// Parses only the first space-separated word, so a label "150 x" gives 150, and a label that
	/// does not start with a number throws.
	/// </summary>
	int Shown(Text text) { return int.Parse(text.text.Split(' ')[0]); }

	/// <summary>
	/// Sends the collision message against the first Traffic object, so at least one must exist.
	/// </summary>
	void Crash() { car.gameObject.SendMessage("OnCollisionEnter", new Collision(Traffic()[0])); }

	[Fact]
	public void OneWayRunCountsDownThenDrivesSteersAndStreamsTraffic()
	{
		PlayerPrefs.SetInt("DriveDirections", 1);
		Host.LoadScene("PlayGame");
		player = SceneKit.Find<PlayerCar_MyScript>();
		Host.Frame();
		Assert.Equal("3", player.resume_countdown.text);
		Assert.False(player.speed_GO.activeSelf);
		Assert.True(Host.RunUntil(() => player.resume_countdown.text == "GO !!"));
		// The countdown starts at 3 with the speedometer hidden and reaches GO !!. After that the
		// speedometer shows and the countdown text is disabled.
		Assert.True(Host.RunUntil(() => player.speed_GO.activeSelf && !player.resume_countdown.enabled));
		car = CarControl_MyScript.carControl_Instance;
		GameObject[] first = Traffic();
		// The first traffic is placed more than 90 ahead of the car and is already moving forward.
		Assert.All(first, t => Assert.True(t.transform.position.z > car.transform.position.z + 90 && t.GetComponent<Rigidbody>().velocity.z > 0));

		CreateNewTrafficObject creator = SceneKit.Find<CreateNewTrafficObject>();
		int placed = creator.trafficCount;
		Input.HoldKey("up", true);
		GameObject nearest = first.OrderBy(t => t.transform.position.z).First();
		float passedZ = 0;
		// Keeps the nearest car's last z while it is active. Once it is deactivated the player
		// must be more than 15 past that point, so the car is recycled after being passed, not on
		// reaching it.
		Assert.True(Host.RunUntil(() => { if (nearest.activeSelf) passedZ = nearest.transform.position.z; return !nearest.activeSelf; }));
		Assert.True(car.transform.position.z > passedZ + 15);
		Host.RunFor(10);
		// Coming up to cars places the next ones ahead (cars of the pool, maybe ones already driving).
		Assert.True(creator.trafficCount > placed);
		// After 10 seconds of throttle the shown speed tops 100, and the distance label shows one
		// decimal with a Km suffix.
		Assert.True(Shown(player.speedText) > 100, player.speedText.text);
		Assert.Equal(car.distance.ToString("F1") + " Km", player.distanceText.text);
		Assert.True(car.distance > 0.2f);
		// No traffic may be left more than 15 behind the car.
		Assert.All(Traffic(), t => Assert.True(t.transform.position.z > car.transform.position.z - 15));

		float x = car.transform.position.x;
		Input.SetAxis("Horizontal", -1);
		Host.RunFor(0.1f);
		// Full left input for a tenth of a second must move the car more than 1 unit left.
		Assert.True(car.transform.position.x < x - 1);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void TwoWayRunSendsOncomingTrafficDownTheLeftLanesAndTimesThem()
	{
		StartRun(2);
		// In two-way runs, cars left of x = 53 come toward the player and cars right of it drive
		// the same way.
		Assert.Contains(Traffic(), t => t.transform.position.x < 53 && t.GetComponent<Rigidbody>().velocity.z < 0);
		Assert.Contains(Traffic(), t => t.transform.position.x > 53 && t.GetComponent<Rigidbody>().velocity.z > 0);
		Input.SetAxis("Horizontal", -1);
		Host.RunFor(2);
		GUIText opposite = player.oppositeTime_GO.GetComponent<GUIText>();
		Assert.True(opposite.enabled && player.oppositeTime_GO.activeInHierarchy);
		Assert.True(car.oppositeDistanceTime > 1.5f);
		// Two seconds of full left input make the opposite timer visible and above 1.5, shown with
		// one decimal under its heading.
		Assert.Equal("OPPOSITE TIME\n" + car.oppositeDistanceTime.ToString("F1"), opposite.text);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void ScoreGrowsWithSpeedOvertakesAbove100AndCombos()
	{
		StartRun();
		AddOvertakeScore_Left left = SceneKit.Find<AddOvertakeScore_Left>();
		AddOvertakeScore_Right right = SceneKit.Find<AddOvertakeScore_Right>();
		Collider passed = Traffic()[0].GetComponent<Collider>();
		Host.RunFor(1);
		left.SendMessage("OnTriggerExit", passed);
		// A second into the run, before holding the throttle, a pass scores nothing and the
		// overtake count stays 0.
		Assert.Equal(0, left.overtakesCount);

		Input.HoldKey("up", true);
		Assert.True(Host.RunUntil(() => car.currentSpeed > 100));
		float score = board.score;
		left.SendMessage("OnTriggerExit", passed);
		left.SendMessage("OnTriggerExit", passed);
		// Once the speed is above 100, consecutive left passes score 100 and then 200.
		Assert.Equal(score + 100 + 200, board.score);
		right.SendMessage("OnTriggerExit", passed);
		// A right pass continues the chain with 300 and adds a 5000 bonus, so the total since the
		// snapshot is 100 + 200 + 300 + 5000. A frame later a +5000 label is shown.
		Assert.Equal(score + 300 + 300 + 5000, board.score);
		Host.Frame();
		Assert.Contains(Host.SceneObjects(), go => go.activeSelf && go.GetComponent<GUIText>()?.text == "+5000");
		// The score label shows the rounded score.
		Assert.Equal(Mathf.RoundToInt(board.score).ToString(), board.scoretext_Text.text);

		float slow = board.score;
		Host.RunFor(1);
		float fast = board.score;
		Host.RunFor(1);
		// With the throttle held, the second second adds more score than the first, so the gain
		// grows with speed.
		Assert.True(board.score - fast > fast - slow);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void CrashEndsTheRunCreditsCoinsAndKeepsOnlyABeatenHighScore()
	{
		PlayerPrefs.SetInt("TotalCoins", 1000);
		PlayerPrefs.SetInt("Endless_1_Day_Highscore", 10);
		// Highscores are kept per mode, direction count and atmosphere. This one-way day run beats
		// only the record of 10, and the two-way record stays 7.
		PlayerPrefs.SetInt("Endless_2_Day_Highscore", 7);
		StartRun();
		Input.HoldKey("up", true);
		Host.RunFor(5);
		Crash();
		Host.RunFor(0.5f);
		// Half a second after the crash both the car and the player script report death.
		Assert.True(car.death && player.playerdeath);
		GameOver_ScoreBoard result = DeclineExtraLife();
		int score = Mathf.RoundToInt(board.score);
		// A beaten record adds the NEW HIGHSCORE line and is saved at once.
		Assert.Equal("TOTAL SCORE\n" + score + "\nNEW HIGHSCORE", result.gameover_totalscore.text);
		Assert.Equal(score, PlayerPrefs.GetInt("Endless_1_Day_Highscore", 0));
		Assert.Equal(7, PlayerPrefs.GetInt("Endless_2_Day_Highscore", 0));
		// The offer froze time; the coins are saved all the same.
		Assert.Equal(0, Time.timeScale);
		// The coins earned are the second line of the cash label. They are added to the 1000, and
		// the new total is shown with a trailing space.
		int cash = int.Parse(result.gameover_totalcashingame.text.Split('\n')[1]);
		Assert.True(cash > 0);
		Assert.Equal(1000 + cash, PlayerPrefs.GetInt("TotalCoins", 0));
		Assert.Equal((1000 + cash) + " ", result.gameover_totalgamecoins.text);

		result.restartGameClicked();
		Host.Frame();
		RunUntilLoaded("PlayGame");
		// Restart reloads PlayGame, so Begin runs again to refresh the fields.
		Begin();
		Crash();
		Host.Frame();
		PlayerPrefs.SetInt("Endless_1_Day_Highscore", Mathf.RoundToInt(board.score));
		// The record is first set to this run's own score, and an equal score does not count as
		// beaten, so the NEW HIGHSCORE line is left out.
		Assert.Equal("TOTAL SCORE\n" + Mathf.RoundToInt(board.score), DeclineExtraLife().gameover_totalscore.text);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void PauseFreezesTheRunResumeCountsDownRestartAndQuitLeave()
	{
		StartRun();
		Input.HoldKey("up", true);
		Host.RunFor(2);
		player.pauseButtonClicked();
		float z = car.transform.position.z;
		Host.RunFor(1);
		Assert.Equal(0, Time.timeScale);
		Assert.True(player.pauseMenu_Obj.activeSelf);
		Assert.False(player.speed_GO.activeSelf);
		// Pause sets the time scale to 0, shows the menu and hides the speedometer, and the car
		// does not move for a second.
		Assert.Equal(z, car.transform.position.z);
		// Sound switched off in the options: the menu's next click is silent.
		player.optionsButtonClicked();
		player.SoundButtonClicked();
		player.playClickSound();
		Assert.False(player.GetComponent<AudioSource>().isPlaying);

		player.resumeButtonClicked();
		Assert.False(player.pauseMenu_Obj.activeSelf);
		Host.RunFor(1.5f);
		// Resume closes the menu but keeps the car still through a new countdown, which shows 2
		// after 1.5 seconds.
		Assert.Equal("2", player.resume_countdown.text);
		Assert.Equal(z, car.transform.position.z);
		Assert.True(Host.RunUntil(() => player.resume_countdown.text == "GO !!"));
		// The time scale is restored after GO !!, and half a second later the car has gained more
		// than 5.
		Assert.True(Host.RunUntil(() => Time.timeScale == 1));
		Host.RunFor(0.5f);
		Assert.True(car.transform.position.z > z + 5);
		Assert.True(player.speed_GO.activeSelf);

		player.pauseButtonClicked();
		player.restartButtonClicked();
		Host.Frame();
		Assert.Equal("Loading", Application.loadedLevelName);
		RunUntilLoaded("PlayGame");
		// Restart goes through Loading, and the new run starts at time scale 1 even though it was
		// left paused.
		Assert.Equal(1, Time.timeScale);
		SceneKit.Find<PlayerCar_MyScript>().pauseButtonClicked();
		SceneKit.Find<PlayerCar_MyScript>().menuButtonClicked();
		RunUntilLoaded("CarUpgrade");
		// Menu from pause lands in CarUpgrade with the time scale back at 1.
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void OnAPhoneThePedalsAndArrowsDriveAndTheBrakeIgnoresLowSpeed()
	{
		Application.platform = RuntimePlatform.Android;
		PlayerPrefs.SetString("ControlType", "BUTTONS");
		StartRun();
		Touch accel = new Touch { position = new Vector2(1178, 76), phase = TouchPhase.Stationary };
		Input.touches = new[] { accel };
		Host.RunFor(4);
		// With the BUTTONS control on Android, a held touch at (1178, 76) is the accelerator, and
		// it reaches over 60 in 4 seconds.
		Assert.True(car.currentSpeed > 60);

		float x = car.transform.position.x;
		// A second touch at (100, 80) steers left while the accelerator stays held.
		Input.touches = new[] { accel, new Touch { position = new Vector2(100, 80), phase = TouchPhase.Stationary } };
		Host.RunFor(0.1f);
		Assert.Equal("Left", car.turnDirection);
		Assert.True(car.transform.position.x < x - 1);

		ShowBrakeLightsOnApply_Audi_R8_V10 lights = car.GetComponent<ShowBrakeLightsOnApply_Audi_R8_V10>();
		Assert.False(lights.brakeLightShaft_GO.activeSelf);
		Input.touches = new[] { new Touch { position = new Vector2(1025, 76), phase = TouchPhase.Stationary } };
		Host.Frames(2);
		Assert.True(car.brakeApplied);
		Assert.Same(lights.brakeON, lights.carBrakes_Renderer.material);
		// A touch at (1025, 76) on its own is the brake. Two frames later the brake is applied,
		// with the lit material and the light shaft shown.
		Assert.True(lights.brakeLightShaft_GO.activeSelf);
		Assert.True(Host.RunUntil(() => car.currentSpeed <= 25, 60));
		Host.Frames(2);
		Assert.False(car.brakeApplied);
		Assert.Same(lights.brakeOFF, lights.carBrakes_Renderer.material);
		// Once the speed is 25 or less, the brake state clears and the lights go off even though
		// the touch is still held.
		Assert.False(lights.brakeLightShaft_GO.activeSelf);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void TheRunsCarWearsThePaintChosenForTheSelectedCar()
	{
		PlayerPrefs.SetInt("Jeep_Wrangler_Rubicon_color", 8);
		PlayerPrefs.SetInt("Cenzo_CR200_color", 5);
		// Each car keeps its own paint index under its name plus _color, and 8 and 5 differ so one
		// car cannot pass with the other's paint.
		foreach ((string selected, int paint) in new[] { ("Jeep_Wrangler_Rubicon", 8), ("Cenzo_CR200", 5) })
		{
			PlayerPrefs.SetString("SelectedCar", selected);
			Host.LoadScene("PlayGame");
			Host.Frame();
			ShowBrakeLightsOnApply_Audi_R8_V10 body = CarControl_MyScript.carControl_Instance.GetComponent<ShowBrakeLightsOnApply_Audi_R8_V10>();
			Assert.Same(body.carPaints[paint], body.carBody_Renderer.material);
			// Both body renderers must wear carPaints at that index.
			Assert.Same(body.carPaints[paint], body.carBodyTemp_Renderer.material);
		}
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void NightRunGetsTheDaySceneryUnderTheNightSkyAndFog()
	{
		PlayerPrefs.SetString("Atmosphere", "Night");
		StartRun();
		// A night run starts with exactly three active terrain pieces carrying
		// DestroyTerrianOnCarPass.
		Assert.Equal(3, Host.SceneObjects().Count(go => go.activeSelf && go.GetComponent<DestroyTerrianOnCarPass>() != null));
		SetSkyColorTextureAndFogColor sky = SceneKit.Find<SetSkyColorTextureAndFogColor>();
		Assert.Equal(sky.nightFogColor, RenderSettings.fogColor);
		Assert.Same(sky.nightSky, sky.GetComponent<Renderer>().material.mainTexture);
		// Fog colour and sky texture are the night ones, and the sky sits within 1 of its distance
		// ahead of the main camera.
		Assert.InRange(sky.transform.position.z - Camera.main.transform.position.z, sky.distance - 1, sky.distance + 1);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void SceneryKeepsComingPastTunnelsAndBridges()
	{
		// A cycle of 24 pieces, 90 apart, holds one tunnel and one bridge; the run goes through more.
		PlayerPrefs.SetString("Atmosphere", "Snow");
		StartRun();
		Input.HoldKey("up", true);
		while (car.distance < 3)
		{
			Host.RunFor(1);
			// Checked every second up to 3 km, at least two terrain pieces must lie ahead of the
			// car, and the failure message gives the distance reached.
			Assert.True(Host.SceneObjects().Count(go => go.activeSelf && go.GetComponent<DestroyTerrianOnCarPass>() != null && go.transform.position.z > car.transform.position.z) >= 2, "at " + car.distance + " km");
		}
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void ASlowerRunKeepsTheFastest100kRecord()
	{
		// The record is 4 s; this run reaches 100 000 after the countdown, later, and keeps its
		// own time in milliseconds.
		PlayerPrefs.SetInt("Fastest_100k_Time", 4000);
		StartRun();
		// Starting just below 100 000 makes the score cross it a second after the countdown, later
		// than the 4-second record.
		board.score = 99990;
		Input.HoldKey("up", true);
		Host.RunFor(1);
		Assert.True(board.score > 100000);
		// This game's time is in milliseconds: more than the record's 4000 and no more than the
		// time since the level loaded.
		Assert.InRange(PlayerPrefs.GetInt("Fastest_100k_Time_CurrentGame", 0), 4001, Time.timeSinceLevelLoad * 1000);
		// The slower time leaves the record at 4000.
		Assert.Equal(4000, PlayerPrefs.GetInt("Fastest_100k_Time", 0));
	}
}
