/*
 * Drives the home screen's buttons, its options and quit pop-ups, and the pause menu scene through
 * the test host. Each test then reads back what the scripts left in PlayerPrefs,
 * Application.openedURLs, Application.quitRequested, the requested level and the objects tagged
 * MenuMusic. Handlers are called directly on the found scripts, so each test first loads the scene
 * and runs a frame to let the scripts start. Most tests end by requiring that nothing was written
 * to Debug.errors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The home screen, its options and quit pop-ups, and the pause menu's labels.
public class HomeScreenTests : GameTest
{
	/// <summary>
	/// Loads HomeScreen and runs one frame before looking up the script, so the script's start-up
	/// has run before a test calls its handlers.
	/// </summary>
	static HomeScreen_MyScript Home()
	{
		Host.LoadScene("HomeScreen");
		Host.Frame();
		return SceneKit.Find<HomeScreen_MyScript>();
	}

	[Fact]
	public void PlayerButtonsOpenTheGarageForTheirGameTypeWithOneMenuMusic()
	{
		// The single-player button stores the game type before the garage loads, and escape in the
		// garage returns to the home screen.
		Home().singlePlayerButtonClicked();
		Assert.Equal("Offline", PlayerPrefs.GetString("GameType", ""));
		RunUntilLoaded("CarUpgrade");
		Input.PressKey(KeyCode.Escape);
		RunUntilLoaded("HomeScreen");
		// One more frame runs before counting, and after the round trip exactly one MenuMusic
		// object must remain.
		Host.Frame();
		Assert.Single(GameObject.FindGameObjectsWithTag("MenuMusic"));

		SceneKit.Find<HomeScreen_MyScript>().multiPlayerButtonClicked();
		Assert.Equal("Online", PlayerPrefs.GetString("GameType", ""));
		RunUntilLoaded("CarUpgrade");
		Host.Frame();
		// Multiplayer goes from the garage's play button to the bet screen, and the music object
		// must still be single there.
		SceneKit.Find<CarUpgradeScreen_MyScript>().playButtonClicked();
		RunUntilLoaded("SelectBetAmount");
		Assert.Single(GameObject.FindGameObjectsWithTag("MenuMusic"));
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void BackKeyOpensTheQuitPopUpWhoseYesQuitsOnlyOnADevice()
	{
		Home();
		Input.PressKey(KeyCode.Escape);
		// Escape opens the quit pop-up, and two frames run before it is looked up.
		Host.Frames(2);
		ExitGamePopUp exit = SceneKit.Find<ExitGamePopUp>();
		Assert.True(exit.gameObject.activeSelf);
		Assert.Equal("QUIT", exit.title.text);
		exit.yesButtonClicked();
		// On the host's default platform yes requests no quit. The same button sets quitRequested
		// once the platform is switched to iPhone below.
		Assert.False(Application.quitRequested);
		exit.noButtonClicked();
		Assert.False(exit.gameObject.activeSelf);

		Application.platform = RuntimePlatform.IPhonePlayer;
		exit.yesButtonClicked();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void StoreAndSocialButtonsOpenTheirPagesAndRemoveAdsTheStore()
	{
		// Android is set before the scene loads, so the rate and developer links checked below are
		// the Google Play ones.
		Application.platform = RuntimePlatform.Android;
		HomeScreen_MyScript home = Home();
		home.rateButtonClicked();
		home.moreGamesButtonClicked();
		home.facebookButtonClicked();
		home.twitterButtonClicked();
		home.instagramButtonClicked();
		home.exitButtonClicked();
		Host.Frame();
		SceneKit.Find<ExitGamePopUp>().pandaGameButtonClicked();
		// openedURLs keeps click order: rate, more games, the three social pages, then the quit
		// pop-up's own game button, so indexes 0 to 5 follow the calls above.
		string[] urls = Application.openedURLs.ToArray();
		// The rate link ends with the PackageName preference, read the same way here as in the
		// script.
		Assert.Equal("https://play.google.com/store/apps/details?id=" + PlayerPrefs.GetString("PackageName", ""), urls[0]);
		Assert.StartsWith("https://play.google.com/store/apps/dev?id=", urls[1]);
		Assert.Contains("facebook.com", urls[2]);
		Assert.Contains("twitter.com", urls[3]);
		Assert.Contains("instagram.com", urls[4]);
		Assert.StartsWith("https://play.google.com/store/apps/details?id=", urls[5]);

		// Remove ads stores the target scene under LoadLevel and requests the Loading scene
		// instead of loading the target itself.
		home.removeAdsButtonClicked();
		Assert.Equal("BillingImplementationExample", PlayerPrefs.GetString("LoadLevel", ""));
		Assert.Equal("Loading", Application.requestedLevel);
	}

	[Fact]
	public void OptionsChangeEachSettingAndCalibrationStoresTheTilt()
	{
		HomeScreen_MyScript home = Home();
		home.optionsButtonClicked();
		Host.Frame();
		Options_MyScript options = SceneKit.Find<Options_MyScript>();
		// With fresh preferences the labels start at LEFT and LOW, and each change button below
		// flips one of them.
		Assert.Equal("LEFT", options.oppositeTrafficSelected.text);
		Assert.Equal("LOW", options.qualitySelected.text);

		options.SoundButtonClicked();
		options.ChangeOppositeTrafficSideClicked();
		options.ChangeQualityClicked();
		// Sound off is stored as 0, and the checkbox switches to the disabled sprite.
		Assert.Equal(0, PlayerPrefs.GetInt("GameSound", 1));
		Assert.Same(options.disabled_Checkbox, options.gameSoundCheckbox.sprite);
		Assert.Equal("RIGHT", options.oppositeTrafficSelected.text);
		Assert.Equal("HIGH", options.qualitySelected.text);

		options.MusicButtonClicked();
		// Music is toggled both in options and by the home screen's checkbox. After a frame no
		// MenuMusic object is left, and turning it back on restores exactly one without waiting a
		// frame.
		home.musicCheckboxClicked();
		Host.Frame();
		Assert.Empty(GameObject.FindGameObjectsWithTag("MenuMusic"));
		options.MusicButtonClicked();
		home.musicCheckboxClicked();
		Assert.Single(GameObject.FindGameObjectsWithTag("MenuMusic"));

		// The control scheme wraps at both ends of the pictures.
		options.PreviousControlClicked();
		// Two steps back must land on the last picture, so the start is index 1. With four
		// pictures this goes 1 → 0 → 3, and one step forward from 3 wraps to 0.
		options.PreviousControlClicked();
		Assert.Equal(options.controllerImages.Length - 1, PlayerPrefs.GetInt("ControllerIndex", 1));
		Assert.Same(options.controllerImages[options.controllerImages.Length - 1], options.controllerImage.sprite);
		options.NextControlClicked();
		Assert.Equal(0, PlayerPrefs.GetInt("ControllerIndex", 1));

		// Opening calibration hides the options controls behind it.
		options.showCalibrationPopUp();
		CalibrationPopUp_Script calibration = options.calibration_Popup.GetComponent<CalibrationPopUp_Script>();
		Assert.Equal("CALIBRATE", calibration.calibrate_title.text);
		Assert.False(calibration.optionsObjects_GO.activeSelf);
		// The stored tilt is the negated X and the unchanged Y of the current acceleration: (0.25,
		// -0.5) is saved as -0.25 and -0.5.
		Input.acceleration = new Vector3(0.25f, -0.5f, 0);
		calibration.yesButtonClicked();
		Assert.Equal(-0.25f, PlayerPrefs.GetFloat("InputAcceleration_X", 0));
		Assert.Equal(-0.5f, PlayerPrefs.GetFloat("InputAcceleration_Y", 0));
		Assert.False(options.calibration_Popup.activeSelf);
		Assert.True(calibration.optionsObjects_GO.activeSelf);

		options.hideOptionsPopUp();
		Assert.False(options.options_GO.activeSelf);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void PauseMenuLabelsItsOptionsButtonOptions()
	{
		// The set-up callback passed to LoadScene provides the SetFontSizeAndTextPlayGame script
		// for PauseMenu. One frame later its options label must read OPTIONS.
		Host.LoadScene("PauseMenu", () => SceneKit.Script<SetFontSizeAndTextPlayGame>("PauseMenu"));
		Host.Frame();
		Assert.Equal("OPTIONS", SceneKit.Find<SetFontSizeAndTextPlayGame>().options_text.text);
	}
}
