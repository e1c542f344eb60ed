// Stands in for Stan's Assets Android Native plug-in, the parts the scripts call: Google Play Games
// sign-in and leaderboards (SA_Singleton, GooglePlayConnection, GooglePlayManager) and the Google+
// +1 button (AN_PlusButton). Nothing is sent anywhere: on Android, connect() signs in a local player
// at once, whose icon is a blank PNG file written to the temp folder; submitted scores are kept in
// order. On other platforms connect() does nothing.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

// The one instance of T: an object of the scene kept across scene loads, made on first use.
public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T made;

	public static T instance
	{
		get
		{
			if (made == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				made = go.AddComponent<T>();
			}
			return made;
		}
	}
}

public enum GPConnectionState
{
	STATE_DISCONNECTED,
	STATE_CONNECTED
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	GPConnectionState current = GPConnectionState.STATE_DISCONNECTED;

	public static GPConnectionState state { get { return instance.current; } }

	public void connect()
	{
		if (Application.platform != RuntimePlatform.Android) return;
		string icon = Path.Combine(Path.GetTempPath(), "AndroidNative", "player_icon.png");
		Directory.CreateDirectory(Path.GetDirectoryName(icon));
		if (!File.Exists(icon)) File.WriteAllBytes(icon, new Texture2D(96, 96).EncodeToPNG());
		SA_Singleton<GooglePlayManager>.instance.player = new GooglePlayerTemplate("Player", new System.Uri(icon).AbsoluteUri);
		current = GPConnectionState.STATE_CONNECTED;
	}

	public void disconnect()
	{
		current = GPConnectionState.STATE_DISCONNECTED;
		SA_Singleton<GooglePlayManager>.instance.player = null;
	}
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	// The scores submitted while signed in, in order, and how many times the boards were shown.
	public readonly List<(string leaderboard, long score)> submitted = new List<(string, long)>();
	public int leaderBoardsShown;

	public GooglePlayerTemplate player { get; internal set; }

	public void SubmitScore(string leaderboardName, long score)
	{
		if (player != null) submitted.Add((leaderboardName, score));
	}

	public void ShowLeaderBoardsUI()
	{
		if (player != null) leaderBoardsShown++;
	}
}

public class GooglePlayerTemplate
{
	public GooglePlayerTemplate(string name, string iconImageUrl)
	{
		this.name = name;
		this.iconImageUrl = iconImageUrl;
	}

	public string name { get; private set; }
	public string iconImageUrl { get; private set; }
}

public enum AN_PlusBtnSize { SIZE_TALL }

public enum AN_PlusBtnAnnotation { ANNOTATION_BUBBLE }

// The +1 button drawn over the game: while shown, an active object named AN_PlusButton, kept across
// scene loads until hidden, at its screen position.
public class AN_PlusButton
{
	readonly GameObject button = new GameObject("AN_PlusButton");

	public AN_PlusButton(string url, AN_PlusBtnSize size, AN_PlusBtnAnnotation annotation)
	{
		Object.DontDestroyOnLoad(button);
		button.SetActive(false);
	}

	public void Show() { button.SetActive(true); }

	public void Hide() { button.SetActive(false); }

	public void SetPosition(int x, int y) { button.transform.position = new Vector3(x, y, 0); }
}
