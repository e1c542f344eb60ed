/*
 * Tests drive scenes through a Host that loads a scene and advances frames, then check the loaded
 * scene, PlayerPrefs values and quality settings it leaves behind. Loading reads the scene name
 * from the "LoadLevel" key. HomeScreen fills in defaults on a first launch and keeps stored values
 * on a later one.
 */
using UnityEngine;
using Xunit;

// The game's start: splash, the Loading router and the first launch on the home screen.
public class StartTests : GameTest
{
	[Fact]
	public void SplashFadesInAndOutThenAsksForHomeScreen()
	{
		Host.LoadScene("Splash");
		// After 60 frames the splash is still the loaded scene, with its text more than half
		// opaque, before RunUntilLoaded waits for the switch.
		Host.Frames(60);
		Assert.Equal("Splash", Application.loadedLevelName);
		Assert.True(GameObject.Find("SplashText").GetComponent<GUIText>().color.a > 0.5f);
		RunUntilLoaded("HomeScreen");
	}

	[Fact]
	public void LoadingOpensTheSavedSceneOrHomeScreen()
	{
		PlayerPrefs.SetString("LoadLevel", "SelectGameMode");
		Host.LoadScene("Loading");
		GUIText text = GameObject.Find("loadingText").GetComponent<GUIText>();
		// One frame is enough for Loading to show its text and open the scene named in
		// "LoadLevel".
		Host.Frame();
		Assert.Equal("LOADING....", text.text);
		Assert.Equal("SelectGameMode", Application.loadedLevelName);

		// With PlayerPrefs cleared, Loading has no saved name and falls back to HomeScreen.
		PlayerPrefs.DeleteAll();
		Host.LoadScene("Loading");
		Host.Frame();
		Assert.Equal("HomeScreen", Application.loadedLevelName);
	}

	[Fact]
	public void FirstLaunchSetsDefaultsAndASecondLaunchKeepsThePlayersValues()
	{
		// At 320 dpi the first launch picks Medium quality, 4x antialiasing and bloom off.
		Screen.dpi = 320;
		Host.LoadScene("HomeScreen");
		Host.Frame();
		Assert.Equal(10000, PlayerPrefs.GetInt("TotalCoins", 0));
		Assert.Equal("true", PlayerPrefs.GetString("ShowAds", ""));
		Assert.Equal("Medium", PlayerPrefs.GetString("GameQuality", ""));
		Assert.Equal(4, QualitySettings.antiAliasing);
		Assert.False(Camera.main.GetComponent<UnityStandardAssets.ImageEffects.BloomOptimized>().enabled);

		// Values stored before a second load must survive it: "High" gives 8x antialiasing even at
		// 100 dpi, and ShowAds "false" hides the remove-ads object.
		PlayerPrefs.SetInt("TotalCoins", 1234);
		PlayerPrefs.SetString("ShowAds", "false");
		PlayerPrefs.SetString("GameQuality", "High");
		Screen.dpi = 100;
		Host.LoadScene("HomeScreen");
		Host.Frame();
		Assert.Equal(1234, PlayerPrefs.GetInt("TotalCoins", 0));
		Assert.Equal("High", PlayerPrefs.GetString("GameQuality", ""));
		Assert.Equal(8, QualitySettings.antiAliasing);
		Assert.False(SceneKit.Find<HomeScreen_MyScript>().removeAds_GO.activeSelf);
	}

	[Fact]
	public void LowDensityScreenStartsOnLowQuality()
	{
		// At 160 dpi the first launch picks Low quality with a master texture limit of 3.
		Screen.dpi = 160;
		Host.LoadScene("HomeScreen");
		Host.Frame();
		Assert.Equal("Low", PlayerPrefs.GetString("GameQuality", ""));
		Assert.Equal(3, QualitySettings.masterTextureLimit);
	}

	[Fact]
	public void HomeScreenLabelsComeFromTheStringsFile()
	{
		Host.LoadScene("HomeScreen");
		Host.Frame();
		HomeScreen_MyScript home = SceneKit.Find<HomeScreen_MyScript>();
		Assert.Equal(Language.Get("SINGLE_PLAYER"), home.singleplayer_text.text);
		// The label must match both the strings-file entry and the literal English text.
		Assert.Equal("SINGLE PLAYER", home.singleplayer_text.text);
		Assert.Equal("MULTI PLAYER", home.multiplayer_text.text);
		Assert.Equal("EN", PlayerPrefs.GetString("DefaultLanguage", ""));
		Assert.Equal(new Rect(0, 0, Screen.width, Screen.height), GameObject.Find("Banner").GetComponent<GUITexture>().pixelInset);
		// Loading HomeScreen must log no errors.
		Assert.Empty(Debug.errors);
	}
}
