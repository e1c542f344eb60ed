// Stand-in for Unity's static services (Time, Application, PlayerPrefs, Input, Screen, GUI, Debug,
// QualitySettings, RenderSettings, Physics, the legacy Network), written for this project. What a
// device or player would give (platform, screen, keys, touches, tilt, clicks) is set by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		static float scaledDelta, fixedDelta = 0.02f, scale = 1f;
		static float scaledTime, realTime, levelStart;
		static float smoothDelta = 1f / 60f;
		internal static bool inFixedStep;

		internal static void Reset()
		{
			scaledDelta = scaledTime = realTime = levelStart = 0;
			fixedDelta = 0.02f;
			scale = 1f;
			smoothDelta = 1f / 60f;
		}

		internal static void BeginFrame(float unscaled)
		{
			realTime += unscaled;
			scaledDelta = unscaled * scale;
			scaledTime += scaledDelta;
			smoothDelta += (unscaled - smoothDelta) * 0.2f;
		}

		internal static void LevelLoaded() { levelStart = scaledTime; }

		public static float deltaTime { get { return inFixedStep ? fixedDelta : scaledDelta; } }

		public static float smoothDeltaTime { get { return smoothDelta; } }

		public static float fixedDeltaTime { get { return fixedDelta; } set { fixedDelta = value; } }

		public static float time { get { return scaledTime; } }

		public static float timeSinceLevelLoad { get { return scaledTime - levelStart; } }

		public static float realtimeSinceStartup { get { return realTime; } }

		public static float timeScale
		{
			get { return scale; }
			set { if (value < 0) throw new ArgumentException("Time.timeScale can't be negative"); scale = value; }
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16
	}

	public static class Application
	{
		static string levelName = "";
		static readonly List<string> levels = new List<string>();

		// Desktop by default; the host sets the device platform.
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

		public static int targetFrameRate { get; set; } = -1;

		// The URLs the game asked to open, in order.
		public static readonly List<string> openedURLs = new List<string>();

		public static bool quitRequested { get; private set; }

		// The scene that LoadLevel last asked for (null when none is pending).
		public static string requestedLevel { get { return Engine.pendingLevel; } }

		public static string loadedLevelName { get { return levelName; } }

		/// <summary>
		/// The index is the order in which scenes were first loaded in this run, and -1 before any
		/// load, unlike Unity, which gives the scene's build index; LoadLevel(int) uses the same
		/// order.
		/// </summary>
		public static int loadedLevel { get { return levels.IndexOf(levelName); } }

		internal static void Reset()
		{
			levelName = "";
			levels.Clear();
			openedURLs.Clear();
			quitRequested = false;
			platform = RuntimePlatform.LinuxPlayer;
			targetFrameRate = -1;
		}

		internal static void SetLoadedLevel(string name)
		{
			levelName = name;
			if (!levels.Contains(name)) levels.Add(name);
		}

		// Completes at the end of the current frame, as in Unity.
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= levels.Count) throw new ArgumentException("Scene index " + index + " is not known");
			LoadLevel(levels[index]);
		}

		/// <summary>
		/// The URL is only recorded in openedURLs, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) { openedURLs.Add(url); }

		public static void Quit() { quitRequested = true; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the life of the process, unlike Unity, which writes them
		/// to disk and keeps them between runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static float GetFloat(string key, float defaultValue) { return floats.TryGetValue(key, out float v) ? v : defaultValue; }

		public static float GetFloat(string key) { return GetFloat(key, 0f); }

		public static string GetString(string key, string defaultValue) { return strings.TryGetValue(key, out string v) ? v : defaultValue; }

		public static string GetString(string key) { return GetString(key, ""); }

		public static void SetInt(string key, int value) { Clear(key); ints[key] = value; }

		public static void SetFloat(string key, float value) { Clear(key); floats[key] = value; }

		public static void SetString(string key, string value) { Clear(key); strings[key] = value; }

		public static void DeleteAll()
		{
			ints.Clear();
			floats.Clear();
			strings.Clear();
		}

		// A key holds one value of one kind, as in Unity.
		static void Clear(string key)
		{
			ints.Remove(key);
			floats.Remove(key);
			strings.Remove(key);
		}
	}

	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }

	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly HashSet<string> keysHeld = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		// Touches on the screen this frame (screen pixels, origin bottom-left); set by the host.
		public static Touch[] touches { get; set; } = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		public static Vector3 acceleration { get; set; }

		public static Vector3 mousePosition { get; set; }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		public static bool GetKey(string name) { return keysHeld.Contains(name); }

		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }

		// Host side: a key pressed for the next frame only.
		public static void PressKey(KeyCode key) { keysDown.Add(key); }

		// Host side: a key held (by its Unity name, e.g. "up") until released.
		public static void HoldKey(string name, bool held)
		{
			if (held) keysHeld.Add(name);
			else keysHeld.Remove(name);
		}

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		internal static void EndFrame()
		{
			keysDown.Clear();
		}

		internal static void Reset()
		{
			keysDown.Clear();
			keysHeld.Clear();
			axes.Clear();
			touches = new Touch[0];
			acceleration = Vector3.zero;
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static float dpi { get; set; } = 160f;
		public static int sleepTimeout { get; set; }

		internal static void Reset()
		{
			width = 1280;
			height = 720;
			dpi = 160f;
			sleepTimeout = 0;
		}
	}

	public enum AnisotropicFiltering { Disable, Enable, ForceEnable }

	public static class QualitySettings
	{
		public static AnisotropicFiltering anisotropicFiltering { get; set; }
		public static int antiAliasing { get; set; }
		public static int masterTextureLimit { get; set; }

		internal static void Reset()
		{
			anisotropicFiltering = AnisotropicFiltering.Disable;
			antiAliasing = 0;
			masterTextureLimit = 0;
		}
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; }
		public static Color fogColor { get; set; }
	}

	public static class GUI
	{
		static Vector2? click;

		public static Color backgroundColor { get; set; } = Color.white;

		internal static void PlaceClick(Vector2 guiPoint)
		{
			click = guiPoint;
			Input.mousePosition = new Vector3(guiPoint.x, Screen.height - guiPoint.y, 0);
		}

		// True when the host's click for this frame falls inside the button.
		public static bool Button(Rect position, string text) { return Hit(position); }

		public static bool Button(Rect position, Texture image) { return Hit(position); }

		static bool Hit(Rect position) { return click.HasValue && position.Contains(click.Value); }

		internal static void EndFrame() { click = null; }

		internal static void Reset()
		{
			click = null;
			backgroundColor = Color.white;
		}
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		// Everything logged, in order, with its kind.
		public static readonly List<(LogType type, string message)> messages = new List<(LogType, string)>();

		public static void Log(object message) { messages.Add((LogType.Log, "" + message)); }

		public static void LogError(object message)
		{
			messages.Add((LogType.Error, "" + message));
			Console.Error.WriteLine("Error: " + message);
		}

		public static void LogException(Exception exception) { LogException(exception, null); }

		internal static void LogException(Exception exception, string where)
		{
			messages.Add((LogType.Exception, (where == null ? "" : where + ": ") + exception));
			Console.Error.WriteLine("Exception" + (where == null ? "" : " in " + where) + ": " + exception.GetType().Name + ": " + exception.Message);
		}

		// The errors and exceptions logged so far.
		public static List<string> errors
		{
			get { return messages.FindAll(m => m.type == LogType.Error || m.type == LogType.Exception).ConvertAll(m => m.message); }
		}

		internal static void Reset() { messages.Clear(); }
	}

	public static class Physics
	{
		// Moves every simulated body by its velocity; collisions are not computed.
		internal static void Step(float dt)
		{
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body != null && !body.isKinematic) body.Integrate(dt);
			}
		}

		// No colliders are simulated, so no ray hits anything.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public enum NetworkPeerType { Disconnected, Server, Client, Connecting }

	public static class Network
	{
		public static NetworkPeerType peerType { get; private set; } = NetworkPeerType.Disconnected;

		public static void Disconnect() { peerType = NetworkPeerType.Disconnected; }
	}
}
