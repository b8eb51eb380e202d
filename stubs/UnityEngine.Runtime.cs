// Stand-in for Unity's static services (Time, Debug, PlayerPrefs, Application, Screen, Input),
// written from the scripts' calls; not Unity's code. State lives in Engine (stubs/Engine.cs).
using System;

namespace UnityEngine
{
	public static class Time
	{
		public static float time => (float)Engine.time;
		public static float deltaTime => Engine.deltaTime;
		public static float timeScale { get => Engine.timeScale; set => Engine.timeScale = value; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		public static int GetInt(string key, int defaultValue = 0) => Engine.prefs.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) => Engine.prefs[key] = value;
		public static void Save() { }
	}

	public static class Application
	{
		public static int loadedLevel => Engine.loadedLevel;
		public static string loadedLevelName => Engine.loadedLevelName;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(int index)
		{
			if (index >= 0 && index < Engine.scenes.Count) Engine.pendingLoad = index;
			else Debug.Log("Scene with build index " + index + " couldn't be loaded: it is not in the build list.");
		}

		public static void LoadLevel(string name) => LoadLevel(Engine.scenes.FindIndex(s => s.name == name));

		/// <summary>Prints the address; opens nothing.</summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

		/// <summary>The host stops.</summary>
		public static void Quit() => Engine.quit = true;
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
		public static int sleepTimeout { get; set; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		/// <summary>True only in the frame in which the key went down.</summary>
		public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
	}
}
