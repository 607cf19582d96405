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

	public static GameObject Make(string name, Vector3 position = default, string tag = null, bool prefab = false)
	{
		var go = prefab ? Engine.Prefab(name) : new GameObject(name);
		go.transform.position = position;
		if (tag != null) go.tag = tag;
		return go;
	}

	public static T Add<T>(string name, Vector3 position = default, string tag = null) where T : Component =>
		Make(name, position, tag).AddComponent<T>();

	public static AnimationClip Clip(float length) => new AnimationClip { length = length };

	public static string Output(Action run)
	{
		var was = Console.Out;
		var text = new StringWriter();
		Console.SetOut(text);
		try { run(); } finally { Console.SetOut(was); }
		return text.ToString();
	}
}
