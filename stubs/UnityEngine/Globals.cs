// Stands in for the Unity engine: time, screen, mouse input, saved prefs, the console and levels.
// Host sets what Unity's player would set each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public static class Input
	{
		internal static bool held, down, up;
		public static bool multiTouchEnabled = true;
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> _ints = new Dictionary<string, int>();

		public static int GetInt(string key) { int value; return _ints.TryGetValue(key, out value) ? value : 0; }
		public static void SetInt(string key, int value) { _ints[key] = value; }
		public static void DeleteAll() { _ints.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// The current objects go at the end of the frame; the next level's are the host's to make.
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Host.levelLoading = true;
		}

		// Every level is local in a non-web build.
		public static float GetStreamProgressForLevel(int levelIndex) { return 1; }
	}
}
