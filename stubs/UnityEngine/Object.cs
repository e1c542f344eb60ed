// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour), written for this project: it keeps the hierarchy, names, tags,
// activation, components, copying and destruction that the game's scripts rely on. The frame
// loop that calls the scripts' callbacks is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId = 1;
		internal int instanceId = nextId++;
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = IsNull(x), yNull = IsNull(y);
			if (xNull || yNull) return xNull && yNull;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object exists) { return !IsNull(exists); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

		public override int GetHashCode() { return instanceId; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			Engine.ScheduleDestroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keptOnLoad = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			// Anything other than a game object or a component throws here, unlike Unity, which
			// can copy any Object, such as a material.
			if (source == null) throw new ArgumentException("Only game objects and their components can be instantiated here.");
			GameObject copy = Engine.Copy(source, position, rotation);
			if (original is Component c) return copy.GetComponent(c.GetType());
			return copy;
		}

		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Instantiate((Object)original, position, rotation);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool inScene;
		internal bool keptOnLoad;
		internal bool awakened;
		string tagName = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			AttachComponent(new Transform());
			inScene = !Engine.creatingPrefab;
			if (inScene) Engine.Register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public GameObject gameObject { get { return this; } }

		/// <summary>
		/// Any string is accepted here, and null becomes "Untagged", unlike Unity, which throws for
		/// a tag that is not defined.
		/// </summary>
		public string tag { get { return tagName; } set { tagName = value ?? "Untagged"; } }

		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !inScene) return false;
				for (Transform t = transform; t != null; t = t.parentTransform)
					if (!t.gameObject.activeSelfFlag) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			bool wasActive = activeInHierarchy;
			activeSelfFlag = value;
			Engine.ActivationChanged(this, wasActive);
		}

		internal void AttachComponent(Component c)
		{
			c.owner = this;
			if (c is Transform && components.Count > 0) components[0] = c;
			else if (c is Transform) components.Add(c);
			else components.Add(c);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			if (c is Transform t)
			{
				// A RectTransform takes the place of the plain Transform, keeping its place in the hierarchy.
				t.CopyPlacementFrom(transform);
			}
			AttachComponent(c);
			Engine.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (!c.destroyed && c is T found) return found;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (!c.destroyed && c is T item) found.Add(item);
			return found.ToArray();
		}

		public Component GetComponentInChildren(Type type)
		{
			if (!activeInHierarchy && inScene) return null;
			Component c = GetComponent(type);
			if (c != null) return c;
			foreach (Transform child in transform.children)
			{
				c = child.gameObject.GetComponentInChildren(type);
				if (c != null) return c;
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component { return (T)GetComponentInChildren(typeof(T)); }

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (c.destroyed || !(c is MonoBehaviour)) continue;
				MethodInfo m = Engine.FindMessage(c.GetType(), methodName, value);
				if (m == null) continue;
				received = true;
				Engine.Call(c, m, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Only an exact name is matched here, so a path such as "Parent/Child" finds nothing in
		/// this stub, unlike Unity, which follows the path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.SceneObjects())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.SceneObjects())
				if (go.tagName == tag && go.activeInHierarchy) found.Add(go);
			return found.ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner?.transform; } }

		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public override string name { get { return owner != null ? owner.name : base.name; } set { if (owner != null) owner.name = value; else base.name = value; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }

		public Component GetComponentInChildren(Type type) { return owner.GetComponentInChildren(type); }

		public T GetComponentInChildren<T>() where T : Component { return owner.GetComponentInChildren<T>(); }

		public void SendMessage(string methodName) { owner.SendMessage(methodName); }

		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				Engine.EnabledChanged(this);
			}
		}
	}

	// Unity finds a script's callbacks (Awake, Start, Update, OnGUI...) by name, so none of them is
	// declared here; Engine.cs looks them up on the script's own class.
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, enabledCalled, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }

		public void CancelInvoke() { Engine.CancelInvoke(this, null); }

		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPos = Vector3.zero;
		internal Quaternion localRot = Quaternion.identity;
		internal Vector3 localScl = Vector3.one;

		internal void CopyPlacementFrom(Transform other)
		{
			localPos = other.localPos;
			localRot = other.localRot;
			localScl = other.localScl;
			parentTransform = other.parentTransform;
			children.AddRange(other.children);
			foreach (Transform child in children) child.parentTransform = this;
			if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(other)] = this;
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }

		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }

		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 right { get { return rotation * Vector3.right; } }

		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }

		public Transform root { get { Transform t = this; while (t.parentTransform != null) t = t.parentTransform; return t; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
		}

		public void SetParent(Transform newParent) { SetParent(newParent, true); }

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			bool wasActive = gameObject.activeInHierarchy;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			// Only position and rotation are restored, so localScale keeps its old value, unlike
			// Unity, which also adjusts the local scale to keep the world scale.
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
			}
			Engine.ActivationChanged(gameObject, wasActive);
		}

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self); }

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) { Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo); }

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) localRot = localRot * q;
			else rotation = q * rotation;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 offsetMin { get; set; }
		public Vector2 offsetMax { get; set; }
	}

	public enum Space { World, Self }
}
