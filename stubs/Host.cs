// The host's side of the Unity stand-in (not Unity API): the build list, frames, keys, prefabs
// and a clean reset, for the example and the tests.
using System;
using UnityEngine;

public static class Host
{
	/// <summary>True once Application.Quit has been called.</summary>
	public static bool Quit => Engine.quit;

	/// <summary>Forgets every object, scene, invoke, pref and key; time 0; the same random seed.</summary>
	public static void Reset() => Engine.Reset();

	/// <summary>Adds a scene to the build list; its index is its place in the list.</summary>
	public static int AddScene(string name, Action build)
	{
		Engine.scenes.Add((name, build));
		return Engine.scenes.Count - 1;
	}

	/// <summary>Loads a scene now, as the player does at start.</summary>
	public static void Load(int index) => Engine.Load(index);

	/// <summary>Builds objects into the loaded scene; their Awakes run when build returns.</summary>
	public static void Build(Action build) => Engine.Build(build);

	/// <summary>Objects made inside build are kept out of the scene: never found, updated or woken.</summary>
	public static GameObject Prefab(Func<GameObject> build)
	{
		Engine.prefabDepth++;
		try { return build(); }
		finally { Engine.prefabDepth--; }
	}

	/// <summary>The key is down in the next frame only.</summary>
	public static void Press(KeyCode key) => Engine.pressed.Add(key);

	public static void Frame() => Engine.Frame();

	public static void Run(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Engine.Step); i > 0 && !Engine.quit; i--) Engine.Frame();
	}
}
