/*
 * Checks leaderboard behaviour on both phone platforms: sign-in from the home screen, the saved
 * player and avatar on a later visit, a finished run's score submission, the opt-in button after a
 * run, the garage's rate-us dialog and the +1 button. Android results are counted on
 * SA_Singleton<GooglePlayManager>.instance and iPhone results on GameCenterManager.instance, whose
 * counters and lists record every show or submission. RunEnds spawns the end-of-run prefab alone,
 * CrashedRun plays and crashes a real run, and GarageRateDialog reloads the garage with a given
 * coin total.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Sign-in, leaderboards and avatars on the home screen and after a run, the rate-us dialog, the +1 button.
public class LeaderboardTests : GameTest
{
	// The end of a run: PlayerCar_MyScript instantiates the leaderboard prefab.
	static void RunEnds(System.Type script)
	{
		// PlayGame is loaded with an empty set-up callback, and the prefab built by
		// SceneKit.Prefab with the given script type is placed in it directly. Three frames then
		// let it start.
		Host.LoadScene("PlayGame", () => { });
		Object.Instantiate(SceneKit.Prefab("leaderboard_acheivements", null, script));
		Host.Frames(3);
	}

	[Fact]
	public void AndroidHomeScreenSignsInSavesThePlayerAndShowsHimOnTheNextVisit()
	{
		Application.platform = RuntimePlatform.Android;
		Host.LoadScene("HomeScreen");
		Host.Frames(2);
		LeaderBoard_Andorid_Script_Home board = SceneKit.Find<LeaderBoard_Andorid_Script_Home>();
		// The first Android visit signs in, which switches the leaderboard button to its enabled
		// image and stores the display name.
		Assert.Same(board.leaderboard_img_enabled, board.leaderboard_img.sprite);
		Assert.Equal("Player", PlayerPrefs.GetString("PlayerDisplayName", ""));

		Host.LoadScene("HomeScreen");
		Host.Frames(2);
		Leaderboard_Avatar_Script avatar = SceneKit.Find<Leaderboard_Avatar_Script>();
		Assert.Equal("Player", avatar.avatar_Name.text);
		// The second visit reads the saved player, so the avatar shows his name and a picture 96
		// pixels wide.
		Assert.Equal(96, avatar.GetComponent<Image>().sprite.texture.width);
		SceneKit.Find<LeaderBoard_Andorid_Script_Home>().leaderboardButtonClicked();
		// One click on the home leaderboard button shows the boards exactly once.
		Assert.Equal(1, SA_Singleton<GooglePlayManager>.instance.leaderBoardsShown);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void IOSHomeScreenSignsInSavesThePlayerAndShowsHimOnTheNextVisit()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		Host.LoadScene("HomeScreen");
		Host.Frame();
		Leaderboard_IOS_Script_Home board = SceneKit.Find<Leaderboard_IOS_Script_Home>();
		Assert.Same(board.leaderboard_img_enabled, board.leaderboard_img.sprite);
		// On iPhone the saved key is the Game Center player id, not a display name.
		Assert.Equal(GameCenterManager.Player.PlayerId, PlayerPrefs.GetString("IOSGameCenterPlayerId", ""));

		Host.LoadScene("HomeScreen");
		Host.Frames(2);
		board = SceneKit.Find<Leaderboard_IOS_Script_Home>();
		Assert.Same(board.leaderboard_img_enabled, board.leaderboard_img.sprite);
		Leaderboard_Avatar_Script avatar = SceneKit.Find<Leaderboard_Avatar_Script>();
		Assert.Equal("Player", avatar.avatar_Name.text);
		// The avatar's texture must be the same object Game Center's player holds.
		Assert.Same(GameCenterManager.Player.Avatar, avatar.GetComponent<Image>().sprite.texture);
		SceneKit.Find<Leaderboard_IOS_Script_Home>().showLeaderBoardUI();
		Assert.Equal(1, GameCenterManager.instance.leaderboardsShown);
		Assert.Empty(Debug.errors);
	}

	// An endless run driven for some seconds, then crashed into traffic: the extra life declined, the
	// game-over board opens and brings in the leaderboard. Returns the run's score; the player then
	// leaves by the board's menu.
	static int CrashedRun(float seconds)
	{
		Host.LoadScene("PlayGame");
		PlayerCar_MyScript player = SceneKit.Find<PlayerCar_MyScript>();
		// Waits until the countdown sets gameStarted before holding the accelerator. With seconds
		// 0 the crash comes at once and the score is 0.
		Assert.True(Host.RunUntil(() => player.gameStarted));
		Input.HoldKey("up", true);
		Host.RunFor(seconds);
		// The crash is made by sending OnCollisionEnter with a collision against the first Traffic
		// object, the message a physical hit delivers.
		CarControl_MyScript.carControl_Instance.gameObject.SendMessage("OnCollisionEnter", new Collision(GameObject.FindGameObjectsWithTag("Traffic")[0]));
		GameOver_ScoreBoard board = DeclineExtraLife();
		Host.RunFor(1);
		// After declining the extra life one more second passes, and the score is rounded the way
		// the score label shows it.
		int score = Mathf.RoundToInt(SceneKit.Find<MainScoreBoard_MyScript>().score);
		board.menuButtonClicked();
		return score;
	}

	[Fact]
	public void ARunsScoreGoesOnceToItsBoardAndNotWhenZero()
	{
		// The player is opted in to leaderboards and set to one-way traffic before any run.
		PlayerPrefs.SetInt("leaderboard_enabled", 1);
		PlayerPrefs.SetInt("DriveDirections", 1);
		Application.platform = RuntimePlatform.Android;
		long score = CrashedRun(3);
		// A run crashed at once scores 0 and adds nothing, so the list holds only the 3-second
		// run's score under the endless board id.
		Assert.Equal(0, CrashedRun(0));
		Assert.Equal(new[] { ("leaderboard_endless", score) }, SA_Singleton<GooglePlayManager>.instance.submitted);

		Application.platform = RuntimePlatform.IPhonePlayer;
		// On iPhone both non-zero runs are reported in order, each under the endless leaderboard
		// id.
		Assert.Equal(new[] { ("YOUR_ENDLESS_LEADERBOARD_ID", (long) CrashedRun(3)), ("YOUR_ENDLESS_LEADERBOARD_ID", (long) CrashedRun(4)) }, GameCenterManager.instance.reported);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void RunLeaderboardButtonFirstOptsInThenOpensTheBoards()
	{
		Application.platform = RuntimePlatform.Android;
		// In round 0 the first tap only opts in (0 shown) and the second shows the boards (1).
		// Round 1 starts opted in, so both taps show them (2, then 3), which 2 * run and 2 * run +
		// 1 encode.
		for (int run = 0; run < 2; run++)
		{
			RunEnds(typeof(LeaderBoard_Andorid_Script));
			Host.Click(640, 690); // the square centred on the bottom edge
			Host.Frame();
			Assert.Equal(1, PlayerPrefs.GetInt("leaderboard_enabled", 0));
			Assert.Equal(2 * run, SA_Singleton<GooglePlayManager>.instance.leaderBoardsShown);
			// Once opted in, the next tap in the same scene opens the boards.
			Host.Click(640, 690);
			Host.Frame();
			Assert.Equal(2 * run + 1, SA_Singleton<GooglePlayManager>.instance.leaderBoardsShown);
		}
	}

	// The garage on an iPhone asks for a rating once the coins pass the threshold after two games.
	static IOSRateUsPopUp GarageRateDialog(int coins)
	{
		// The coin total is written before loading so the garage reads it at start. A null result
		// means no dialog was offered.
		PlayerPrefs.SetInt("TotalCoins", coins);
		Host.LoadScene("CarUpgrade");
		Host.Frames(2);
		return SceneKit.Find<IOSRateUsPopUp>();
	}

	[Fact]
	public void RateUsDialogRatedOpensTheStoreRemindRaisesTheThreshold()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		PlayerPrefs.SetInt("TotalGamesPlayed", 5);
		// Five games played and 14000 coins are enough to bring up the dialog.
		IOSRateUsPopUp dialog = GarageRateDialog(14000);
		Assert.NotNull(GameObject.Find("RateUsPopUp_IOS(Clone)"));
		Assert.Equal(Language.Get("RATEUS_MESSAGE"), dialog.message);
		dialog.Answer(IOSDialogResult.REMIND);
		// Remind raises the required coins to 16000, opens nothing, and the same 14000 no longer
		// brings the dialog back.
		Assert.Equal(16000, PlayerPrefs.GetInt("RateUsCashRequired", 0));
		Assert.Empty(Application.openedURLs);
		Assert.Null(GarageRateDialog(14000));

		// 16500 passes the raised threshold. Rated sets RateUs to 1 and opens one store page,
		// after which 30000 coins no longer bring the dialog up.
		GarageRateDialog(16500).Answer(IOSDialogResult.RATED);
		Assert.Equal(1, PlayerPrefs.GetInt("RateUs", 0));
		Assert.Single(Application.openedURLs);
		Assert.Null(GarageRateDialog(30000));
	}

	[Fact]
	public void PlusOneButtonIsShownWithTheHomeScreenAndHiddenWhileOptionsOrTheQuitPopUpAreOpen()
	{
		Application.platform = RuntimePlatform.Android;
		Host.LoadScene("HomeScreen");
		Host.Frames(2);
		// On Android, after two frames, the +1 button sits at (120, 504).
		Assert.Equal(new Vector3(120, 504, 0), GameObject.Find("AN_PlusButton").transform.position);
		SceneKit.Find<HomeScreen_MyScript>().optionsButtonClicked();
		// Opening options removes the button before any frame has run, and hiding options brings
		// it back.
		Assert.Null(GameObject.Find("AN_PlusButton"));
		Host.Frame();
		GameObject.Find("OptionsPopUp").GetComponent<Options_MyScript>().hideOptionsPopUp();
		Assert.NotNull(GameObject.Find("AN_PlusButton"));

		SceneKit.Find<HomeScreen_MyScript>().exitButtonClicked();
		// The quit pop-up hides the button the same way, and its no button restores it.
		Assert.Null(GameObject.Find("AN_PlusButton"));
		Host.Frame();
		SceneKit.Find<ExitGamePopUp>().noButtonClicked();
		Assert.NotNull(GameObject.Find("AN_PlusButton"));
	}
}
