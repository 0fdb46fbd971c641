// Stand-in for the Unity engine's services (UnityEngine): time, saved preferences, key input, the
// log, the application and the screen. What the engine would do outside the game is printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt;
			// deltaTime is the step times timeScale with no upper cap, whereas Unity limits it by
			// Time.maximumDeltaTime.
			deltaTime = dt * timeScale;
			time += deltaTime;
			frameCount++;
		}

		internal static void Reset() { timeScale = 1f; time = deltaTime = unscaledDeltaTime = 0f; frameCount = 0; }
	}

	/// <summary>
	/// Saved keys, written to a plain text file (one "key, type, value" line each, tab separated) at
	/// every change: the file named by PLAYERPREFS_FILE, else ~/.config/unity3d/PlayerPrefs.txt.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> keys;

		static string file
		{
			get
			{
				return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(
					Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "PlayerPrefs.txt");
			}
		}

		static Dictionary<string, object> Keys
		{
			get
			{
				if (keys != null) return keys;
				keys = new Dictionary<string, object>();
				if (!File.Exists(file)) return keys;
				foreach (string[] f in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(f => f.Length == 3))
					keys[f[0]] = f[1] == "int" ? int.Parse(f[2]) : (object)float.Parse(f[2], CultureInfo.InvariantCulture);
				return keys;
			}
		}

		public static bool HasKey(string key) { return Keys.ContainsKey(key); }
		public static int GetInt(string key) { object v; return Keys.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return Keys.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void DeleteAll() { Keys.Clear(); Save(); }

		static void Set(string key, object value)
		{
			Keys[key] = value;
			Save();
		}

		static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, keys.Select(k => k.Key + "\t" + (k.Value is int ? "int" : "float") + "\t"
				+ Convert.ToString(k.Value, CultureInfo.InvariantCulture)));
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("log: " + message); }
		public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
		public static void LogException(Exception e) { Console.WriteLine("error: " + e); }
		/// <summary>
		/// Draws nothing; Unity would draw the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Application
	{
		/// <summary>The scene is loaded at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.nextScene = name; }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			return Engine.nextLoad = new AsyncOperation();
		}

		public static void Quit() { Console.WriteLine("quit"); Engine.quit = true; }
		public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// A plain field here, so setting it has no effect; in Unity it controls whether the device
		/// screen dims.
		/// </summary>
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}
}
