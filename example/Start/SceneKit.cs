// Host-side helpers for building the game's scenes, whose .unity files are not part of the code:
// a script's public fields that the scene would wire up get blank placeholder objects and assets.
using System;
using System.Reflection;
using UnityEngine;

public static class SceneKit
{
	// Length given to a placeholder array (sprites, textures, prefabs...).
	public const int ArrayLength = 10;

	public static GameObject Object(string name, string tag = null, bool active = true, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.SetParent(parent);
		if (!active) go.SetActive(false);
		return go;
	}

	// Adds the script to the object and fills its unset public fields with placeholders.
	public static T Script<T>(GameObject go) where T : MonoBehaviour
	{
		T script = go.AddComponent<T>();
		Fill(script);
		return script;
	}

	// A new object carrying the script, its fields filled.
	public static T Script<T>(string name, bool active = true) where T : MonoBehaviour
	{
		return Script<T>(Object(name, null, active));
	}

	public static GameObject Camera()
	{
		GameObject cam = Object("Main Camera", "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<UnityStandardAssets.ImageEffects.BloomOptimized>();
		cam.AddComponent<AudioSource>();
		return cam;
	}

	public static void Fill(MonoBehaviour script)
	{
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.GetValue(script) is object existing && !(existing is Array a && a.Length == 0)) continue;
			object value = Placeholder(f.FieldType, f.Name);
			if (value != null) f.SetValue(script, value);
		}
	}

	// A blank stand-in for the scene object or asset a field of this type would point at.
	public static object Placeholder(Type type, string name)
	{
		if (type.IsArray)
		{
			Type element = type.GetElementType();
			if (!typeof(UnityEngine.Object).IsAssignableFrom(element)) return null;
			Array array = Array.CreateInstance(element, ArrayLength);
			for (int i = 0; i < ArrayLength; i++) array.SetValue(Placeholder(element, name + i), i);
			return array;
		}
		if (type == typeof(GameObject)) return Object(name);
		if (type == typeof(Transform)) return Object(name).transform;
		if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) return Object(name).AddComponent(type);
		if (type == typeof(Texture) || type == typeof(Texture2D)) return new Texture2D(64, 64) { name = name };
		if (type == typeof(Sprite)) return Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f), 100);
		if (type == typeof(Material)) return new Material(name);
		if (type == typeof(AudioClip)) return new AudioClip(name);
		if (type == typeof(AnimationClip)) return new AnimationClip { name = name };
		return null;
	}

	// A prefab holding the given scripts, their fields filled.
	public static GameObject Prefab(string name, string tag = null, params Type[] scripts)
	{
		GameObject prefab = Host.Prefab(name);
		if (tag != null) prefab.tag = tag;
		foreach (Type t in scripts)
		{
			Component c = prefab.AddComponent(t);
			if (c is MonoBehaviour mb) Fill(mb);
		}
		return prefab;
	}

	public static T Find<T>() where T : Component
	{
		foreach (GameObject go in Host.SceneObjects())
		{
			T c = go.GetComponent<T>();
			if (c != null) return c;
		}
		return null;
	}
}
