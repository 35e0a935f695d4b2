// Stand-in for the Unity engine: time, levels, stored preferences, settings, input and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
	}

	public static class Application {
		public static int targetFrameRate { get; set; } = -1;

		// The load happens at the end of the frame; the last request in a frame wins.
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		public static void LoadLevel(int index) { Host.pendingLevel = Host.levels[index]; }
		public static int loadedLevel { get { return Host.levels.IndexOf(Host.LoadedScene); } }
		public static void OpenURL(string url) { Host.OpenedURLs.Add(url); }
		public static void Quit() { Host.QuitRequested = true; }
	}

	// One value per key, kept for the life of the process. As in the engine, each key keeps its type:
	// an int read with GetFloat, or a float read with GetInt, gives the caller's default.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> store = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return store.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return store.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static void SetInt(string key, int value) { store[key] = value; }
		public static void SetFloat(string key, float value) { store[key] = value; }
		public static bool HasKey(string key) { return store.ContainsKey(key); }
		public static void DeleteKey(string key) { store.Remove(key); }
		public static void DeleteAll() { store.Clear(); }
		public static void Save() { }
	}

	public static class QualitySettings {
		internal static int level;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	public static class Physics {
		public static int defaultSolverIterations { get; set; } = 6;
	}

	public struct Resolution {
		public int width, height;
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}

	public static class AudioListener {
		public static float volume { get; set; } = 1f;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		public static Touch[] touches { get { return Host.Touches; } }
		public static int touchCount { get { return Host.Touches.Length; } }
		public static bool GetKey(string name) { return Host.KeysHeld.Contains(name); }
	}
}
