using System;
using System.IO;
using UnityEngine;
using Xunit;

// One engine, as in Unity: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Does Unity's part for a test: a fresh scene with a main camera, objects with their
/// scripts, prefabs outside the scene, and the console's output.</summary>
public static class Host
{
	public static Camera Scene(bool orthographic = true)
	{
		Engine.Reset();
		var camera = Make("Main Camera", new Vector3(0, 0, -10), "MainCamera").AddComponent<Camera>();
		camera.orthographic = orthographic;
		return camera;
	}

	/// <summary>A scene seen from above: the camera at height 10 looking down on the x-z plane.</summary>
	public static Camera TopDown()
	{
		var camera = Scene();
		camera.transform.position = new Vector3(0, 10, 0);
		camera.transform.rotation = Quaternion.Euler(90, 0, 0);
		return camera;
	}

	public static GameObject Make(string name, Vector3 position = default, string tag = null, bool prefab = false)
	{
		var go = prefab ? Engine.Prefab(name) : new GameObject(name);
		go.transform.position = position;
		if (tag != null) go.tag = tag;
		return go;
	}

	/// <summary>An object with a box collider.</summary>
	public static GameObject Box(string name, Vector3 position = default, string tag = null, bool trigger = false)
	{
		var go = Make(name, position, tag);
		go.AddComponent<Collider>().isTrigger = trigger;
		return go;
	}

	public static T Add<T>(string name, Vector3 position = default, string tag = null) where T : Component =>
		Make(name, position, tag).AddComponent<T>();

	public static AnimationClip Clip(float length) => new AnimationClip { length = length };

	/// <summary>Sets every AnimationClip field of a script to a clip of that length.</summary>
	public static void Clips(Component script, float length)
	{
		foreach (var f in script.GetType().GetFields())
			if (f.FieldType == typeof(AnimationClip)) f.SetValue(script, Clip(length));
	}

	/// <summary>Clears the static flags and counts of the scripts, which outlive a scene as in Unity.</summary>
	public static void Clear(params System.Type[] scripts)
	{
		foreach (var t in scripts)
			foreach (var f in t.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public))
				if (f.FieldType == typeof(bool) || f.FieldType == typeof(int)) f.SetValue(null, System.Activator.CreateInstance(f.FieldType));
	}

	/// <summary>Runs frames until the condition holds, at most n.</summary>
	public static bool Until(System.Func<bool> condition, int n = 1000)
	{
		for (int i = 0; i < n && !condition(); i++) Engine.Frame();
		return condition();
	}

	public static string Output(Action run)
	{
		var was = Console.Out;
		var text = new StringWriter();
		Console.SetOut(text);
		try { run(); } finally { Console.SetOut(was); }
		return text.ToString();
	}
}
