// The start: plays the engine's part for the game's first screens. It builds the objects of the
// splash, HomeScreen and Loading scenes, runs frames, follows the scenes the scripts ask for and
// prints what a player would see.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		Host.Reset();
		Screen.width = 1280;
		Screen.height = 720;
		Screen.dpi = 320;
		Host.sceneBuilder = Scenes.Build;

		Host.LoadScene("Splash");
		Console.WriteLine("== Splash");
		Host.Frame();
		GUIText splash = GameObject.Find("SplashText").GetComponent<GUIText>();
		Console.WriteLine("  splash text font size " + splash.fontSize + ", fading in and out");
		Host.RunUntil(() => Application.loadedLevelName == "HomeScreen");
		Console.WriteLine("  after " + Time.time.ToString("0.00") + " s the splash asked for HomeScreen");

		Host.Frame();
		Console.WriteLine("== " + Application.loadedLevelName);
		Show();
		Console.WriteLine("  coins: " + PlayerPrefs.GetInt("TotalCoins", 0));
		Console.WriteLine("  ShowAds: " + PlayerPrefs.GetString("ShowAds", "") + ", quality: " + PlayerPrefs.GetString("GameQuality", "") + " (screen dpi " + Screen.dpi + ")");
		Console.WriteLine("  menu music playing: " + (GameObject.FindGameObjectsWithTag("MenuMusic").Length == 1));

		Console.WriteLine("  tap SINGLE PLAYER");
		SceneKit.Find<HomeScreen_MyScript>().singlePlayerButtonClicked();
		Console.WriteLine("  GameType " + PlayerPrefs.GetString("GameType", "") + ", asks for " + Application.requestedLevel);
		Host.Frame();
		Console.WriteLine("== " + Application.loadedLevelName);
		GUIText loading = GameObject.Find("loadingText").GetComponent<GUIText>();
		Host.Frame();
		Console.WriteLine("  " + loading.text + " (font size " + loading.fontSize + ")");
		Console.WriteLine("  next scene asked for: " + Application.loadedLevelName);
		Console.WriteLine("  menu music kept across scenes: " + (GameObject.FindGameObjectsWithTag("MenuMusic").Length == 1));
		foreach (string error in Debug.errors) Console.WriteLine("  error: " + error);
	}

	// Prints the texts shown on the active objects of the scene.
	static void Show()
	{
		foreach (GameObject go in Host.SceneObjects())
		{
			if (!go.activeInHierarchy) continue;
			Text text = go.GetComponent<Text>();
			GUIText guiText = go.GetComponent<GUIText>();
			string shown = text != null ? text.text : guiText != null ? guiText.text : "";
			if (shown != "") Console.WriteLine("  " + go.name + ": " + shown);
		}
	}
}
