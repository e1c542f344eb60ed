// The game's scenes as the host builds them: each holds the scripts the engine would load with it,
// with blank placeholders for the art. A scene with no method here loads empty.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	// Builds the scene of that name: each scene is the method of the same name in this class.
	public static void Build(string scene)
	{
		// Only a public static method with no parameters matches, so Build itself, which takes a
		// string, and the private helpers such as Clicking are never chosen. The name is matched
		// case-sensitively, so Build("PlayGame") calls PlayGame() while Build("playgame") does
		// nothing.
		MethodInfo builder = typeof(Scenes).GetMethod(scene, BindingFlags.Public | BindingFlags.Static, Type.EmptyTypes);
		// A static method takes no target, hence the null instance.
		if (builder != null) builder.Invoke(null, null);
	}

	public static void Splash()
	{
		SceneKit.Camera();
		GameObject title = SceneKit.Object("SplashText");
		title.AddComponent<GUIText>().text = "SPLASH";
		title.AddComponent<SetSplashScreenFontSize>();
	}

	public static void Loading()
	{
		SceneKit.Camera();
		// The script returned by Script has its loadingText object given the GUIText it shows.
		SceneKit.Script<LoadLevel_MyScript>("Loading").loadingText.AddComponent<GUIText>();
		SceneKit.Script<LoadingRotate>("LoadingIcon");
	}

	public static void HomeScreen()
	{
		SceneKit.Camera();
		// Each background script is added by name, and its own object then gets the GUITexture it
		// sizes.
		SceneKit.Script<BackgroundImageSize_MyScript>("Background").gameObject.AddComponent<GUITexture>();
		SceneKit.Script<SetHomeBannerFullScreen>("Banner").gameObject.AddComponent<GUITexture>();
		SceneKit.Script<HomescreenBottomOptions_Background>("BottomOptions").gameObject.AddComponent<GUITexture>();
		SceneKit.Script<HomescreenLeftOptions_Background>("LeftOptions").gameObject.AddComponent<GUITexture>();

		// The options and exit pop-ups are created inactive, so their scripts get no Awake or
		// OnEnable until shown.
		GameObject options = SceneKit.Object("OptionsPopUp", null, false);
		options.AddComponent<AudioSource>();
		Options_MyScript optionsScript = options.AddComponent<Options_MyScript>();
		optionsScript.options_GO = options;
		optionsScript.calibration_Popup = SceneKit.Object("CalibrationPopUp", null, false);
		optionsScript.calibration_Popup.AddComponent<CalibrationPopUp_Script>().optionsObjects_GO = SceneKit.Object("OptionsObjects", null, true, options.transform);
		SceneKit.Fill(optionsScript.calibration_Popup.GetComponent<CalibrationPopUp_Script>());

		GameObject exitPopUp = SceneKit.Object("ExitPopUp", null, false);
		exitPopUp.AddComponent<AudioSource>();
		SceneKit.Script<ExitGamePopUp>(exitPopUp);

		GameObject home = SceneKit.Object("HomeScreen");
		home.AddComponent<AudioSource>();
		HomeScreen_MyScript homeScript = home.AddComponent<HomeScreen_MyScript>();
		homeScript.menu_music = SceneKit.Prefab("MenuMusic", "MenuMusic", typeof(AudioSource), typeof(MenuMusic));
		homeScript.amazonBannerAd = SceneKit.Prefab("AmazonBannerAd");
		homeScript.BannerAd = SceneKit.Prefab("BannerAd");
		homeScript.iBannerAd = SceneKit.Prefab("iBannerAd");
		homeScript.options_GO = options;
		homeScript.exitPopUp_GO = exitPopUp;
		// Each of these public fields gets an inactive object named after the field itself.
		foreach (string hidden in new[] { "leaderboard_acheivements_android", "leaderboard_acheivements_ios", "playerIcon_GO", "gPlusIcon_GO", "gamecenterManager" })
			typeof(HomeScreen_MyScript).GetField(hidden).SetValue(homeScript, SceneKit.Object(hidden, null, false));
		SceneKit.Fill(homeScript);
		SceneKit.Fill(optionsScript);
		// This runs after both scripts are filled, so whatever Fill left in the options script's
		// gPlusIcon_GO is replaced. The options, exit and home scripts then share the one hidden
		// object made above.
		optionsScript.gPlusIcon_GO = exitPopUp.GetComponent<ExitGamePopUp>().gPlusIcon_GO = homeScript.gPlusIcon_GO;
		homeScript.gPlusIcon_GO.AddComponent<GooglePlusIcon_Script>();
		homeScript.playerIcon_GO.AddComponent<Image>();
		Leaderboard_Avatar_Script avatar = homeScript.playerIcon_GO.AddComponent<Leaderboard_Avatar_Script>();
		// The two leaderboard scripts go onto the hidden objects made for the home script's
		// leaderboard fields.
		avatar.leaderboard_androidScript = SceneKit.Script<LeaderBoard_Andorid_Script_Home>(homeScript.leaderboard_acheivements_android);
		avatar.leaderboard_iosScript = SceneKit.Script<Leaderboard_IOS_Script_Home>(homeScript.leaderboard_acheivements_ios);
		SceneKit.Fill(avatar);
	}
}
