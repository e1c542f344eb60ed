/*
 * Drives the game mode screen and the location screen and checks what each button writes to
 * PlayerPrefs and which scene it requests. Mode loads SelectGameMode and runs one frame, so labels
 * are filled from preferences before they are read. Runs are started by storing PlayGame under
 * LoadLevel and requesting the Loading scene.
 */
using System;
using UnityEngine;
using Xunit;

// The game mode screen (modes, daily bonus, challenge) and the location screen.
public class SelectModeTests : GameTest
{
	static SelectMode_MyScript Mode()
	{
		Host.LoadScene("SelectGameMode");
		Host.Frame();
		return SceneKit.Find<SelectMode_MyScript>();
	}

	[Fact]
	public void EachModeSavesItsSettingsAndAsksForItsScreen()
	{
		PlayerPrefs.SetInt("TotalCoins", 1234);
		SelectMode_MyScript mode = Mode();
		Assert.Equal("1234", mode.totalcoins.text);
		mode.policeChaseButtonClicked();
		Assert.Equal("PoliceChase", PlayerPrefs.GetString("GameMode", ""));
		Assert.Equal("Day", PlayerPrefs.GetString("Atmosphere", ""));
		// Police chase fixes the atmosphere to Day and sets PlayGame as the target.
		Assert.Equal("PlayGame", PlayerPrefs.GetString("LoadLevel", ""));
		mode.timeTrialButtonClicked();
		Assert.Equal("TimeTrail", PlayerPrefs.GetString("GameMode", ""));
		mode.endlessButtonClicked();
		Assert.Equal(1, PlayerPrefs.GetInt("DriveDirections", 0));
		mode.oneOnOneButtonClicked();
		Assert.Equal("Endless", PlayerPrefs.GetString("GameMode", ""));
		// Endless sets one direction. One-on-one keeps GameMode as Endless with two directions and
		// moves on to the location screen.
		Assert.Equal(2, PlayerPrefs.GetInt("DriveDirections", 0));
		RunUntilLoaded("SelectGameAtmosphere");
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void TheDailyBonusStartsASpeedCashRunThenLocksForTwelveHours()
	{
		SelectMode_MyScript mode = Mode();
		Assert.Equal("DAILY BONUS\n(SPEED CASH)", mode.dailybonus_text.text);
		mode.dailyBonusButtonClicked();
		// Claiming the bonus flags DailyBonus and starts a time-trial run.
		Assert.Equal(1, PlayerPrefs.GetInt("DailyBonus", 0));
		Assert.Equal("TimeTrail", PlayerPrefs.GetString("GameMode", ""));
		Assert.Equal("PlayGame", PlayerPrefs.GetString("LoadLevel", ""));

		mode = Mode();
		Assert.StartsWith("DAILY BONUS\n( 11:59:", mode.dailybonus_text.text);
		Assert.False(mode.dailyBonus_GO.interactable);
		PlayerPrefs.SetString("LoadLevel", "");
		mode.dailyBonusButtonClicked();
		// Right after claiming, the label counts down from 11:59 and the button is disabled. With
		// LoadLevel cleared, a click requests no level.
		Assert.Null(Application.requestedLevel);

		// The saved time is written with DateTime's default text form, one second in the past.
		PlayerPrefs.SetString("DailyBonusTime", DateTime.Now.AddSeconds(-1).ToString());
		mode = Mode();
		Host.Frame();
		Assert.True(mode.dailyBonus_GO.interactable);
		// An expired time re-enables the button after a frame, and the saved time is replaced by
		// Active.
		Assert.Equal("Active", PlayerPrefs.GetString("DailyBonusTime", ""));
	}

	[Fact]
	public void TheChallengeIsSetUpFromTheSavedLevel()
	{
		PlayerPrefs.SetInt("Challenge_Level", 7);
		SelectMode_MyScript mode = Mode();
		Assert.Equal("CHALLENGES\n(LEVEL-7)", mode.challenge_text.text);
		mode.challengeButtonClicked();
		Assert.Equal("Challenge", PlayerPrefs.GetString("GameMode", ""));
		Assert.Equal("Desert", PlayerPrefs.GetString("Atmosphere", ""));
		Assert.Equal(20, PlayerPrefs.GetInt("Challenge_Distance", 0));
		// Level 7 sets a desert run over a distance of 20 with a time of 690.
		Assert.Equal(690, PlayerPrefs.GetInt("Challenge_Time", 0));
		Assert.Equal("PlayGame", PlayerPrefs.GetString("LoadLevel", ""));
		Assert.Equal("Loading", Application.requestedLevel);
	}

	[Fact]
	public void EachLocationShowsItsHighScoreAndStartsTheRunThere()
	{
		PlayerPrefs.SetString("GameMode", "TimeTrail");
		PlayerPrefs.SetInt("TimeTrail_1_Night_Highscore", 4321);
		Host.LoadScene("SelectGameAtmosphere");
		Host.Frame();
		SelectAtmosphere_MyScript location = SceneKit.Find<SelectAtmosphere_MyScript>();
		Assert.Equal("HIGHSCORE\n4321", location.night_highscore.text);
		// Highscore keys combine mode, direction count and atmosphere, and a location with no
		// saved key shows 0.
		Assert.Equal("HIGHSCORE\n0", location.day_highscore.text);
		location.snowLocationButtonClicked();
		Assert.Equal("Snow", PlayerPrefs.GetString("Atmosphere", ""));
		Assert.Equal("PlayGame", PlayerPrefs.GetString("LoadLevel", ""));
		Assert.Equal("Loading", Application.requestedLevel);
		// The run there has the snow's particles on the camera.
		RunUntilLoaded("PlayGame");
		Host.Frame();
		Assert.Equal("SnowParticles(Clone)", SceneKit.Find<EllipsoidParticleEmitter>().name);
		// The snow emitter is spawned as a clone and parented to the main camera.
		Assert.Equal(Camera.main.transform, SceneKit.Find<EllipsoidParticleEmitter>().transform.parent);
		Assert.Empty(Debug.errors);
	}
}
