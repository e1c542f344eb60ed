// Stands in for Stan's Assets iOS Native plug-in, the parts the scripts call: Game Center sign-in,
// leaderboards and players (GameCenterManager and its result and player types) and the rate-us dialog
// (IOSRateUsPopUp). Nothing is sent anywhere: on iOS, init() signs in a local player at once (a blank
// avatar), raises OnAuthFinished, then loads the player's score and raises
// "game_center_leaderboard_score_loaded"; reported scores are kept in order. On other platforms
// init() does nothing. Its state lives on an object of the scene, as SA_Singleton (AndroidNative.cs).
using System;
using System.Collections.Generic;
using UnionAssets.FLE;
using UnityEngine;

public class ISN_Result
{
	public ISN_Result(bool succeeded) { IsSucceeded = succeeded; }

	public bool IsSucceeded { get; private set; }
}

public class ISN_PlayerScoreLoadedResult : ISN_Result
{
	public ISN_PlayerScoreLoadedResult(bool succeeded) : base(succeeded) { }
}

public class GameCenterPlayerTemplate
{
	public string PlayerId { get; protected set; }
	public string DisplayName { get; protected set; }
	public Texture2D Avatar { get; protected set; }
}

public class IOSPlayerLocalTemplate : GameCenterPlayerTemplate
{
	public IOSPlayerLocalTemplate(string id, string name)
	{
		PlayerId = id;
		DisplayName = name;
		Avatar = new Texture2D(96, 96);
	}
}

public class GameCenterManager : SA_Singleton<GameCenterManager>
{
	readonly EventDispatcherBase dispatcher = new EventDispatcherBase();
	IOSPlayerLocalTemplate player;
	Action<ISN_Result> authFinished, scoreSubmitted;

	// The scores reported while signed in, in order, and how many times the boards were shown.
	public readonly List<(string leaderboard, long score)> reported = new List<(string, long)>();
	public int leaderboardsShown;

	public static EventDispatcherBase Dispatcher { get { return instance.dispatcher; } }

	public static event Action<ISN_Result> OnAuthFinished { add { instance.authFinished += value; } remove { instance.authFinished -= value; } }

	public static event Action<ISN_Result> OnScoreSubmitted { add { instance.scoreSubmitted += value; } remove { instance.scoreSubmitted -= value; } }

	public static IOSPlayerLocalTemplate Player { get { return instance.player; } }

	public static bool IsPlayerAuthenticated { get { return Player != null; } }

	public static void init()
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer) return;
		instance.player = new IOSPlayerLocalTemplate("G:1", "Player");
		instance.authFinished?.Invoke(new ISN_Result(true));
		instance.dispatcher.dispatch("game_center_leaderboard_score_loaded", new ISN_PlayerScoreLoadedResult(true));
	}

	public static void ReportScore(long score, string leaderboardId)
	{
		if (IsPlayerAuthenticated) instance.reported.Add((leaderboardId, score));
		instance.scoreSubmitted?.Invoke(new ISN_Result(IsPlayerAuthenticated));
	}

	public static void ShowLeaderboards()
	{
		if (IsPlayerAuthenticated) instance.leaderboardsShown++;
	}

	// Only the local player is known.
	public static GameCenterPlayerTemplate GetPlayerById(string playerId)
	{
		return IsPlayerAuthenticated && Player.PlayerId == playerId ? Player : null;
	}
}

public enum IOSDialogResult { RATED, REMIND, DECLINED }

// The rate-us dialog: an object of the scene while open. Answer is the player's tap on one of its
// buttons (the test chooses it).
public class IOSRateUsPopUp : MonoBehaviour
{
	public string title, message;
	public Action<IOSDialogResult> OnComplete;

	public static IOSRateUsPopUp Create(string title, string message)
	{
		IOSRateUsPopUp dialog = new GameObject("IOSRateUsPopUp").AddComponent<IOSRateUsPopUp>();
		dialog.title = title;
		dialog.message = message;
		return dialog;
	}

	public void Answer(IOSDialogResult result)
	{
		Destroy(gameObject);
		if (OnComplete != null) OnComplete(result);
	}
}
