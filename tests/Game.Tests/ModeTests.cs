using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The single-player modes on the run's car and scene, from their start to their result board; the
// boards' buttons and the extra life.
public class ModeTests : GameTest
{
	PlayerCar_MyScript player;
	CarControl_MyScript car;

	// Loads PlayGame in the mode and runs the 3-2-1-GO countdown.
	void StartRun(string mode)
	{
		PlayerPrefs.SetInt("DriveDirections", 1);
		PlayerPrefs.SetString("GameMode", mode);
		Host.LoadScene("PlayGame");
		Begin();
	}

	void Begin()
	{
		player = SceneKit.Find<PlayerCar_MyScript>();
		car = CarControl_MyScript.carControl_Instance;
		Assert.True(Host.RunUntil(() => player.gameStarted));
		Host.Frame();
	}

	// Taps a mode on the mode screen and follows it to PlayGame.
	static void FromModeScreen(Action<SelectMode_MyScript> tap)
	{
		Host.LoadScene("SelectGameMode");
		Host.Frame();
		tap(SceneKit.Find<SelectMode_MyScript>());
		Host.Frame();
		RunUntilLoaded("PlayGame");
	}

	void Crash() { car.gameObject.SendMessage("OnCollisionEnter", new Collision(GameObject.FindWithTag("Traffic"))); }

	static int Coins() { return PlayerPrefs.GetInt("TotalCoins", 0); }

	static int Shown(Text text) { return int.Parse(text.text); }

	// Taps a board's button and follows it to the scene it asks for.
	static void Leave(Action button, string scene)
	{
		button();
		Host.Frame();
		RunUntilLoaded(scene);
	}

	[Fact]
	public void TimeTrialEndsAfter100SecondsAndPaysAsEndless()
	{
		PlayerPrefs.SetInt("TotalCoins", 1000);
		StartRun("TimeTrail");
		Assert.InRange(Shown(player.timeTrail_script.timeLeft_Text), 98, 100);
		Input.HoldKey("up", true);
		// A crash switches the car it hit off, as a passed car, for the traffic pool to reuse.
		Host.RunFor(10);
		GameObject hit = GameObject.FindWithTag("Traffic");
		Crash();
		Host.RunFor(2);
		Assert.True(hit != null && !hit.activeSelf);
		Assert.True(Host.RunUntil(() => player.gameOverScreen_GO.activeSelf, 7000));
		Assert.InRange(Time.timeSinceLevelLoad, 103, 105);
		GameOver_ScoreBoard result = player.gameOverScreen_GO.GetComponent<GameOver_ScoreBoard>();
		Assert.Equal(car.distance.ToString("F2") + " × 100", result.gameover_totaldistance.text);
		int cash = int.Parse(result.gameover_totalcashingame.text.Split('\n')[1]);
		Assert.True(cash > 0);
		Assert.Equal(1000 + cash, Coins());
		Assert.Equal(result.totalscore, PlayerPrefs.GetInt("TimeTrail_1_Day_Highscore", 0));
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void ChallengeReachedInTimePaysAndRaisesTheLevelTimeUpKeepsIt()
	{
		PlayerPrefs.SetInt("TotalCoins", 1000);
		FromModeScreen(mode => mode.challengeButtonClicked());
		Host.Frames(2);
		Assert.Equal("CASH PRIZE: 500 $ ", SceneKit.Find<ShowChallengeCash_Script>().text.GetComponent<GUIText>().text);
		Begin();
		Assert.Equal("2.00 Km", player.distanceText.text);
		Input.HoldKey("up", true);
		Assert.True(Host.RunUntil(() => player.challengeScreen_GO.activeSelf, 7000));
		Challenge_ScoreBoard result = player.challengeScreen_GO.GetComponent<Challenge_ScoreBoard>();
		Assert.Equal("LEVEL COMPLETED !!!", result.challengeStatus_titile.text);
		Assert.Equal("500", result.challenge_cash.text);
		Assert.Equal(1500, Coins());
		Assert.Equal(2, PlayerPrefs.GetInt("Challenge_Level", 0));
		Assert.False(result.restart_Btn.interactable);

		// Level 2 asks for 4 km in 210 s; coasting does not make it.
		Input.HoldKey("up", false);
		FromModeScreen(mode => mode.challengeButtonClicked());
		Begin();
		Assert.True(Host.RunUntil(() => player.challengeScreen_GO.activeSelf, 14000));
		result = player.challengeScreen_GO.GetComponent<Challenge_ScoreBoard>();
		Assert.Equal("TIME UP !!!", result.challengeStatus_titile.text);
		Assert.False(result.challenge_cash_GO.activeSelf);
		Assert.Equal(1500, Coins());
		Assert.Equal(2, PlayerPrefs.GetInt("Challenge_Level", 0));
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void PoliceChaseCountsCapturesLosesAThiefForANewOneAndPaysAtTimeUp()
	{
		PlayerPrefs.SetInt("TotalCoins", 1000);
		FromModeScreen(mode => mode.policeChaseButtonClicked());
		Begin();
		GameObject thief = GameObject.FindWithTag("TheifCar");
		Assert.True(thief.transform.position.z > car.transform.position.z + 90);
		Input.HoldKey("up", true);
		// The first thief gets up to speed and away; braking behind traffic, it drops back to the
		// car, which catches it.
		Assert.True(Host.RunUntil(() => thief.transform.position.z > car.transform.position.z + 200));
		thief.GetComponent<TheifCar_Script>().collisiondetector_obj.SendMessage("OnTriggerEnter", GameObject.FindWithTag("Traffic").GetComponent<Collider>());
		Assert.True(Host.RunUntil(() => car.transform.position.z > thief.transform.position.z - 5));
		Text timeLeft = player.timeTrail_script.timeLeft_Text;
		int left = Shown(timeLeft);
		car.gameObject.SendMessage("OnCollisionEnter", new Collision(thief));
		Assert.False(thief.activeSelf);
		Host.Frames(2);
		Assert.Equal("1", player.killed_text.text);
		Assert.True(Shown(timeLeft) >= left + 9);
		Assert.Equal("CAPTURED", player.theifCaptured_GO.GetComponent<ShowTheifBusted>().text.GetComponent<GUIText>().text);

		// The next thief brakes behind traffic and drops behind the car: lost, and another comes.
		Assert.True(Host.RunUntil(() => thief.activeSelf));
		Assert.True(thief.transform.position.z > car.transform.position.z + 90);
		thief.GetComponent<TheifCar_Script>().collisiondetector_obj.SendMessage("OnTriggerEnter", GameObject.FindWithTag("Traffic").GetComponent<Collider>());
		Assert.True(Host.RunUntil(() => SceneKit.Find<ShowTheifMissedText>() != null));
		Host.Frame();
		Assert.Equal("CRIMINAL LOST", SceneKit.Find<ShowTheifMissedText>().text.GetComponent<GUIText>().text);
		Assert.True(Host.RunUntil(() => thief.activeSelf && thief.transform.position.z > car.transform.position.z));

		// Hitting traffic only costs time.
		Crash();
		Host.RunFor(2);
		Assert.False(car.death);
		Assert.True(Host.RunUntil(() => player.policeChaseScreen_GO.activeSelf, 3000));
		PoliceChase_Screen result = player.policeChaseScreen_GO.GetComponent<PoliceChase_Screen>();
		Assert.Equal("TIME UP !!!", result.PoliceChaseStatus_titile.text);
		Assert.Equal("250", result.PoliceChase_cash.text);
		Assert.Equal(1250, Coins());
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void OfflineOneOnOneTakesTheBetShowsTheGapAndPaysTwiceTheBetOnAWin()
	{
		// What RandomMatchmaker.startGame leaves when no opponent came, after a bet of 100.
		PlayerPrefs.SetInt("TotalCoins", 1000);
		PlayerPrefs.SetInt("BetAmount", 100);
		PlayerPrefs.SetString("Atmosphere", "Day");
		PlayerPrefs.SetInt("DailyBonus", 0);
		PlayerPrefs.SetString("GameType", "Offline");
		StartRun("OneOnOne");
		Assert.Equal(900, Coins());
		Input.HoldKey("up", true);
		// The opponent in the right lane, asked to turn with the lane on its left taken, stays.
		Host.RunFor(2);
		OpponentCar_MyScript opponent = GameObject.FindWithTag("OpponentCar").GetComponent<OpponentCar_MyScript>();
		Collider traffic = GameObject.FindWithTag("Traffic").GetComponent<Collider>();
		opponent.leftCollider.SendMessage("OnTriggerEnter", traffic);
		opponent.turndetector_obj.SendMessage("OnTriggerEnter", traffic);
		Host.RunFor(1);
		Assert.True(opponent.transform.position.x > 55);
		opponent.turndetector_obj.SendMessage("OnTriggerExit", traffic);
		opponent.leftCollider.SendMessage("OnTriggerExit", traffic);
		Host.RunFor(10);
		GUIText gap = player.opponentDist_GO.GetComponent<GUIText>();
		Assert.True(gap.enabled && car.opponentDistance > 50);
		Assert.Equal("OPPONENT\n+" + car.opponentDistance, gap.text);
		Assert.True(Host.RunUntil(() => player.oneOnOne_GO.activeSelf, 3000));
		OneOnOne_Script result = player.oneOnOne_GO.GetComponent<OneOnOne_Script>();
		Assert.Equal("YOU WON !!!", result.OneOnOneStatus_titile.text);
		Assert.Equal("200", result.OneOnOne_cash.text);
		Assert.Equal(1100, Coins());

		// A crash loses, even in the lead.
		StartRun("OneOnOne");
		Host.RunFor(10);
		Assert.True(car.leading);
		Crash();
		Assert.True(Host.RunUntil(() => player.oneOnOne_GO.activeSelf));
		result = player.oneOnOne_GO.GetComponent<OneOnOne_Script>();
		Assert.Equal("YOU LOSE !!!", result.OneOnOneStatus_titile.text);
		Assert.Equal("-100", result.OneOnOne_cash.text);
		Assert.Equal(1000, Coins());
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void DailyBonusRunShowsSpeedCashDisablesRestartAndTheBoardAddsTheBonus()
	{
		PlayerPrefs.SetInt("TotalCoins", 1000);
		FromModeScreen(mode => mode.dailyBonusButtonClicked());
		Begin();
		GUIText speedCash = player.speedCash_GO.GetComponent<GUIText>();
		Assert.True(player.speedCash_GO.activeInHierarchy && speedCash.enabled);
		Assert.Equal("SPEED CASH\n0", speedCash.text);
		player.pauseButtonClicked();
		Host.Frame();
		Assert.False(SceneKit.Find<SetFontSizeAndTextPlayGame>().restart_Btn.interactable);
		player.resumeButtonClicked();

		// Flat out the speed cash builds up as the distance cash does, and the board adds it.
		Input.HoldKey("up", true);
		Assert.True(Host.RunUntil(() => player.gameOverScreen_GO.activeSelf, 7000));
		GameOver_ScoreBoard result = player.gameOverScreen_GO.GetComponent<GameOver_ScoreBoard>();
		int bonus = result.bonuscash;
		Assert.Equal("SPEED CASH\n" + bonus, speedCash.text);
		Assert.InRange(bonus, result.distance_coinscount - 1, result.distance_coinscount + 1);
		int cash = int.Parse(result.gameover_totalcashingame.text.Split('\n')[1]);
		Assert.Equal("(" + (cash - bonus) + " + " + bonus + ")", result.gameover_bonussubtext.text);
		Assert.Equal(1000 + cash, Coins());
		Assert.False(result.restart_Btn.interactable);
		Assert.Equal(bonus * 1000000, PlayerPrefs.GetInt("DailyBonus_HighCash", 0));
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void ResultBoardsGoToTheGarageRestartAndOpenTheBillingSceneThePlatformNames()
	{
		// The board of a declined extra life is frozen; its menu and buy cash leave with time running again.
		StartRun("Endless");
		Crash();
		Leave(DeclineExtraLife().menuButtonClicked, "CarUpgrade");
		Assert.Equal(1, Time.timeScale);

		Application.platform = RuntimePlatform.Android;
		StartRun("Endless");
		Crash();
		GameOver_ScoreBoard board = DeclineExtraLife();
		Host.Frame();
		Leave(board.buyCashClicked, "BillingImplementationExample");
		Assert.Equal(1, Time.timeScale);
		PlayerPrefs.SetString("GameType", "Offline");
		StartRun("OneOnOne");
		Crash();
		Assert.True(Host.RunUntil(() => player.oneOnOne_GO.activeSelf));
		Leave(player.oneOnOne_GO.GetComponent<OneOnOne_Script>().restartButtonClicked, "PlayGame");
		Begin();
		Crash();
		Assert.True(Host.RunUntil(() => player.oneOnOne_GO.activeSelf));
		Leave(player.oneOnOne_GO.GetComponent<OneOnOne_Script>().buyCashClicked, "BillingImplementationExample");

		Application.platform = RuntimePlatform.IPhonePlayer;
		StartRun("PoliceChase");
		Assert.True(Host.RunUntil(() => player.policeChaseScreen_GO.activeSelf, 3000));
		Leave(player.policeChaseScreen_GO.GetComponent<PoliceChase_Screen>().buyCashClicked, "BillingExample_IOS");
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void AfterTheExtraLifesAdTheCarComesBackWithFreshTraffic()
	{
		StartRun("Endless");
		Input.HoldKey("up", true);
		Host.RunFor(3);
		Crash();
		Assert.True(Host.RunUntil(() => SceneKit.Find<ExtraLife_Script>() != null));
		Host.Frames(10);
		Assert.Equal(0, Time.timeScale);
		Assert.True(car.GetComponent<Rigidbody>().isKinematic);

		// YES shows the rewarded ad; once it has been watched the car comes back.
		Host.Click(520, 360);
		Host.Frames(2);
		Assert.Null(SceneKit.Find<ExtraLife_Script>());
		Assert.True(!car.death && !car.GetComponent<Rigidbody>().isKinematic && Time.timeScale == 1);
		Assert.True(player.speed_GO.activeSelf);
		Assert.All(GameObject.FindGameObjectsWithTag("Traffic"), t => Assert.True(t.transform.position.z > car.transform.position.z + 90));
		float distance = car.distance;
		// Long enough for the traffic pool to come round to the cars of the crash again.
		Host.RunFor(120);
		Assert.True(car.distance > distance + 1);

		// The extra life comes once a run.
		Crash();
		Assert.True(Host.RunUntil(() => player.gameOverScreen_GO.activeSelf));
		Assert.Empty(Debug.errors);
	}
}
