// Stand-in for the Unity engine (UnityEngine), which can't be had here: time, input, screen, application,
// the player's preferences and the log, with only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	// Time advances by a fixed step a frame, so that a run repeats exactly.
	public static class Time
	{
		public const float step = 0.02f;

		public static int frameCount { get; internal set; }
		public static float time { get { return frameCount * step; } }
		public static float deltaTime { get { return step; } }
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	// Fed each frame by the host.
	public static class Input
	{
		private static Touch[] current = new Touch[0];
		private static KeyCode[] keys = new KeyCode[0];

		public static int touchCount { get { return current.Length; } }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }

		public static bool GetKey(KeyCode key)
		{
			return keys.Contains(key);
		}

		internal static void set(Touch[] touches, params KeyCode[] pressed)
		{
			current = touches;
			keys = pressed;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720, whereas Unity reports the real screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get; set; }
	}

	public static class Application
	{
		// Has the host build that scene at the end of the frame.
		public static void LoadLevel(string name)
		{
			Host.loadLevel(name);
		}

		public static void Quit()
		{
			Host.quit = true;
		}

		public static void OpenURL(string url)
		{
			// Only records and prints the address; Unity would open it in the browser.
			Host.openedUrls.Add(url);
			Console.WriteLine("open " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with zero so every run draws the same numbers, whereas Unity seeds its generator
		/// differently on each start.
		/// </summary>
		private static System.Random random = new System.Random(0);

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}

		internal static void reset()
		{
			random = new System.Random(0);
		}
	}

	// Kept in a file, so that progress survives a restart.
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		private static string file;

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key, string defaultValue)
		{
			return values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}

		public static void Save()
		{
			if (file == null)
				return;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			File.WriteAllLines(file, values.Select(v => (v.Value is int ? "int " : "string ") + Uri.EscapeDataString(v.Key) + " " + Uri.EscapeDataString(v.Value.ToString())));
		}

		internal static void load(string path)
		{
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path))
				return;
			foreach (string[] line in File.ReadAllLines(path).Select(l => l.Split(' ')).Where(l => l.Length == 3))
			{
				string value = Uri.UnescapeDataString(line[2]);
				values[Uri.UnescapeDataString(line[1])] = line[0] == "int" ? int.Parse(value) : (object)value;
			}
		}
	}
}
