// Stand-in for Unity's player loop, written for this project: the frame loop that calls the
// scripts' callbacks by name (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI,
// OnDisable, OnDestroy), coroutines, Invoke, delayed Destroy, copying for Instantiate and scene
// loads. Host is the small public class through which a host program (a test or the start
// example) builds scenes and runs frames; Unity itself has no such class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		// Seconds of unscaled time that one frame lasts.
		public static float frameTime = 1f / 60f;

		// Called with a scene's name when Application.LoadLevel completes; it builds that scene's
		// objects (their Awake and OnEnable run once it returns).
		public static Action<string> sceneBuilder;

		// Clears the whole engine state: scene, kept objects, PlayerPrefs, time and frame length,
		// input and records, and the plug-ins' stand-ins.
		public static void Reset()
		{
			frameTime = 1f / 60f;
			Engine.Reset();
			PlayerPrefs.DeleteAll();
			Time.Reset();
			Input.Reset();
			GUI.Reset();
			Screen.Reset();
			Application.Reset();
			Debug.Reset();
			QualitySettings.Reset();
			Random.Reset();
			PhotonNetwork.Reset();
			TouchControlsKit.TCKInput.Reset();
		}

		// Loads a scene now, as at the end of a frame: the objects of the current scene go (except
		// those kept by DontDestroyOnLoad), then build (or sceneBuilder) makes the new ones.
		public static void LoadScene(string name, Action build = null)
		{
			Engine.LoadLevelNow(name, build);
		}

		// A prefab: an object kept outside the scene, copied by Instantiate; it gets no callbacks.
		public static GameObject Prefab(string name)
		{
			Engine.creatingPrefab = true;
			try { return new GameObject(name); }
			finally { Engine.creatingPrefab = false; }
		}

		public static void Frame() { Engine.RunFrame(); }

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++) Engine.RunFrame();
		}

		// Runs frames until the given unscaled seconds have passed.
		public static void RunFor(float seconds)
		{
			int frames = Mathf.CeilToInt(seconds / frameTime - 0.0001f);
			Frames(frames);
		}

		// Runs frames until the condition holds; false when it still doesn't after maxFrames.
		public static bool RunUntil(Func<bool> condition, int maxFrames = 10000)
		{
			for (int i = 0; i < maxFrames; i++)
			{
				if (condition()) return true;
				Engine.RunFrame();
			}
			return condition();
		}

		// Every object of the scene, active or not, in creation order.
		public static GameObject[] SceneObjects() { return Engine.SceneObjects(); }

		// Places a click or tap at a point in GUI coordinates (origin top-left) for the next frame:
		// GUI.Button answers it and Input reports the mouse button down.
		public static void Click(float x, float y) { GUI.PlaceClick(new Vector2(x, y)); }
	}

	internal static class Engine
	{
		internal static bool creatingPrefab;
		static bool building;
		static int frameCount;
		static float fixedAccumulator;
		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<(Object target, float at)> destroyQueue = new List<(Object, float)>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

		static readonly Assembly engineAssembly = typeof(Engine).Assembly;

		// The engine's own classes (UnityEngine, its UI and standard assets) declare no callbacks;
		// the plug-ins' stand-ins, like scripts, may.
		static bool EngineClass(Type t) { return t.Assembly == engineAssembly && (t.Namespace ?? "").StartsWith("Unity"); }
		internal static string pendingLevel;

		class Routine
		{
			public MonoBehaviour owner;
			public Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public object waitingOn;
			public float resumeAt;
			public int lastFrame;
			public Coroutine handle;
		}

		class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at;
			public float repeat;
		}

		internal static void Reset()
		{
			// The old scene's objects are gone: a reference kept to one compares equal to null.
			foreach (GameObject go in scene)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			scene.Clear();
			destroyQueue.Clear();
			routines.Clear();
			invocations.Clear();
			pendingLevel = null;
			building = false;
			creatingPrefab = false;
			frameCount = 0;
			fixedAccumulator = 0;
		}

		internal static void Register(GameObject go) { scene.Add(go); }

		internal static GameObject[] SceneObjects() { return scene.FindAll(g => !g.destroyed).ToArray(); }

		// ---- messages ------------------------------------------------------------------

		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (methodCache.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && !EngineClass(t); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length == parameters && !m.IsGenericMethodDefinition)
					{
						found = m;
						break;
					}
				}
				if (found != null) break;
			}
			methodCache[key] = found;
			return found;
		}

		internal static MethodInfo FindMessage(Type type, string name, object value)
		{
			MethodInfo withArg = FindMethod(type, name, 1);
			MethodInfo noArg = FindMethod(type, name, 0);
			if (value != null && withArg != null && withArg.GetParameters()[0].ParameterType.IsInstanceOfType(value)) return withArg;
			return noArg ?? withArg;
		}

		internal static object Call(Component target, MethodInfo m, object value = null)
		{
			try
			{
				object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e, target.GetType().Name + "." + m.Name);
				return null;
			}
		}

		static object Callback(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, 0);
			return m == null ? null : Call(mb, m);
		}

		// ---- activation -----------------------------------------------------------------

		static IEnumerable<GameObject> Subtree(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToArray())
				foreach (GameObject go in Subtree(child.gameObject))
					yield return go;
		}

		internal static void Awaken(GameObject root)
		{
			if (building) return;
			List<MonoBehaviour> woken = new List<MonoBehaviour>();
			foreach (GameObject go in Subtree(root))
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour mb && !mb.destroyed && !mb.awoken)
					{
						mb.awoken = true;
						Callback(mb, "Awake");
						woken.Add(mb);
					}
				}
			}
			foreach (GameObject go in Subtree(root))
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed && mb.enabledFlag && !mb.enabledCalled)
					{
						mb.enabledCalled = true;
						Callback(mb, "OnEnable");
					}
			}
		}

		static void Disable(GameObject root)
		{
			foreach (GameObject go in Subtree(root))
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && mb.enabledCalled)
					{
						mb.enabledCalled = false;
						Callback(mb, "OnDisable");
						StopCoroutines(mb);
					}
		}

		internal static void ActivationChanged(GameObject go, bool wasActive)
		{
			if (!go.inScene || building) return;
			bool now = go.activeInHierarchy;
			if (now && !wasActive) Awaken(go);
			else if (!now && wasActive) Disable(go);
		}

		internal static void ComponentAdded(Component c)
		{
			if (c.gameObject.inScene && c.gameObject.activeInHierarchy) Awaken(c.gameObject);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (!(b is MonoBehaviour mb) || !mb.awoken || !mb.gameObject.activeInHierarchy) return;
			if (mb.enabledFlag && !mb.enabledCalled)
			{
				mb.enabledCalled = true;
				Callback(mb, "OnEnable");
			}
			else if (!mb.enabledFlag && mb.enabledCalled)
			{
				mb.enabledCalled = false;
				Callback(mb, "OnDisable");
			}
		}

		// ---- copying (Instantiate) -----------------------------------------------------------

		internal static GameObject Copy(GameObject source, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			bool wasBuilding = building;
			building = true;
			GameObject copy;
			try
			{
				copy = CopyTree(source, null, map);
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component original && !(original is Transform))
						CopyFields(original, (Component)pair.Value, map);
			}
			finally { building = wasBuilding; }
			copy.name = source.name + "(Clone)";
			copy.transform.localPos = position;
			copy.transform.localRot = rotation;
			Awaken(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.activeSelfFlag = source.activeSelfFlag;
			map[source] = copy;
			foreach (Component c in source.components)
			{
				if (c.destroyed) continue;
				Component made;
				if (c is Transform t)
				{
					made = c.GetType() == typeof(Transform) ? copy.transform : copy.AddComponent(c.GetType());
					Transform mt = (Transform)made;
					mt.localPos = t.localPos;
					mt.localRot = t.localRot;
					mt.localScl = t.localScl;
				}
				else
				{
					made = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.AttachComponent(made);
				}
				map[c] = made;
			}
			if (parent != null)
			{
				copy.transform.parentTransform = parent;
				parent.children.Add(copy.transform);
			}
			foreach (Transform child in source.transform.children)
				if (!child.gameObject.destroyed) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component original, Component copy, Dictionary<Object, Object> map)
		{
			for (Type t = original.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour)) continue;
				bool script = t.Assembly != engineAssembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					// Unity copies a script's serialized fields: the public ones and those marked [SerializeField].
					if (script && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					// Fields are copied as they are unless they hold an object of the copied tree,
					// an array or a generic list. A Dictionary or plain class instance is
					// therefore shared with the original, while Unity's Instantiate leaves fields
					// it cannot serialize at their initial values and copies serializable classes
					// as new instances.
					f.SetValue(copy, Remap(f.GetValue(original), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array && !(value is string))
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		// ---- destruction ---------------------------------------------------------------------

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			destroyQueue.Add((obj, Time.time + Math.Max(0f, delay)));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				Disable(go);
				foreach (GameObject g in Subtree(go))
				{
					foreach (Component c in g.components.ToArray())
						DestroyComponentNow(c);
					g.destroyed = true;
					scene.Remove(g);
				}
				Transform parent = go.transform.parentTransform;
				if (parent != null) parent.children.Remove(go.transform);
			}
			else if (obj is Component c)
			{
				if (c is Transform) throw new InvalidOperationException("Can't destroy a Transform; destroy its GameObject instead.");
				if (c is MonoBehaviour mb && mb.enabledCalled)
				{
					mb.enabledCalled = false;
					Callback(mb, "OnDisable");
				}
				DestroyComponentNow(c);
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponentNow(Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb)
			{
				if (mb.awoken) Callback(mb, "OnDestroy");
				StopCoroutines(mb);
				invocations.RemoveAll(i => i.owner == mb);
			}
			c.destroyed = true;
		}

		// ---- scenes ------------------------------------------------------------------------

		internal static void LoadLevelNow(string name, Action build)
		{
			pendingLevel = null;
			foreach (GameObject go in scene.ToArray())
				if (!go.destroyed && go.transform.parentTransform == null && !go.keptOnLoad) DestroyNow(go);
			destroyQueue.RemoveAll(d => d.target.destroyed);
			Application.SetLoadedLevel(name);
			Time.LevelLoaded();
			int first = scene.Count;
			building = true;
			try { if (build != null) build(); else Host.sceneBuilder?.Invoke(name); }
			catch (Exception e) { building = false; throw new InvalidOperationException("Building scene " + name + " failed", e); }
			building = false;
			foreach (GameObject go in scene.GetRange(first, scene.Count - first).ToArray())
				if (go.transform.parentTransform == null) Awaken(go);
		}

		// ---- coroutines and Invoke ---------------------------------------------------------------

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) throw new ArgumentNullException(nameof(routine));
			Routine r = new Routine { owner = owner, handle = new Coroutine() };
			r.stack.Push(routine);
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Routine r in routines) if (r.owner == owner) r.handle.done = true;
			routines.RemoveAll(r => r.owner == owner);
		}

		static bool Ready(Routine r)
		{
			object w = r.waitingOn;
			if (w == null) return r.lastFrame < frameCount;
			if (w is WaitForSeconds) return Time.time >= r.resumeAt;
			if (w is WWW www) return www.isDone;
			if (w is Coroutine c) return c.done;
			// Any other yielded object resumes on the next frame here, including an AsyncOperation
			// whatever its isDone. Unity waits for an AsyncOperation to finish.
			return r.lastFrame < frameCount;
		}

		static void Step(Routine r)
		{
			r.lastFrame = frameCount;
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					Debug.LogException(e, r.owner.GetType().Name + " coroutine");
					more = false;
					r.stack.Clear();
					break;
				}
				if (!more)
				{
					r.stack.Pop();
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested)
				{
					r.stack.Push(nested);
					continue;
				}
				r.waitingOn = current;
				if (current is WaitForSeconds wait) r.resumeAt = Time.time + wait.seconds;
				return;
			}
			r.handle.done = true;
			routines.Remove(r);
		}

		static void StepRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (!routines.Contains(r)) continue;
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
				{
					routines.Remove(r);
					continue;
				}
				if (Ready(r)) Step(r);
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
		{
			invocations.Add(new Invocation { owner = owner, method = method, at = Time.time + delay, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invocations.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invocations.ToArray())
			{
				if (i.owner.destroyed || Time.time < i.at || !invocations.Contains(i)) continue;
				if (i.repeat > 0) i.at += i.repeat;
				else invocations.Remove(i);
				MethodInfo m = FindMethod(i.owner.GetType(), i.method, 0);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(i.owner, m);
			}
		}

		// ---- the frame -------------------------------------------------------------------------

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in scene.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed && mb.enabledFlag && mb.awoken) list.Add(mb);
			}
			return list;
		}

		static void Phase(string callback)
		{
			foreach (MonoBehaviour mb in Running())
				if (mb.started && !mb.destroyed && mb.enabledFlag && mb.gameObject.activeInHierarchy)
					Callback(mb, callback);
		}

		internal static void RunFrame()
		{
			frameCount++;
			Time.BeginFrame(Host.frameTime);

			foreach (MonoBehaviour mb in Running())
			{
				if (mb.started || mb.destroyed || !mb.enabledFlag || !mb.gameObject.activeInHierarchy) continue;
				mb.started = true;
				if (Callback(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine);
			}

			fixedAccumulator += Time.deltaTime;
			while (Time.fixedDeltaTime > 0 && fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				Phase("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.inFixedStep = false;
			}

			Phase("Update");
			RunInvokes();
			StepRoutines();
			Phase("LateUpdate");
			// OnGUI runs once per frame here, while Unity calls it several times per frame, once
			// for layout and once for each GUI event.
			Phase("OnGUI");
			EndFrame();
		}

		static void EndFrame()
		{
			Input.EndFrame();
			GUI.EndFrame();
			foreach (var d in destroyQueue.ToArray())
			{
				if (d.at > Time.time) continue;
				destroyQueue.Remove(d);
				DestroyNow(d.target);
			}
			if (pendingLevel != null) LoadLevelNow(pendingLevel, null);
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
