// Stand-in for the Unity engine (the host, which does not run here): Time, Input, Screen, Application,
// PlayerPrefs and Debug as the game's scripts use them. UnityHost sets the time and the input of each
// frame; PlayerPrefs live in memory or, when the host names a file, in that file. Written for this project.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { None, Escape, LeftArrow, RightArrow, UpArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum RuntimePlatform { OSXEditor, WindowsEditor, Android }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Time
	{
		// A time scale of 0 stops time, delta time, WaitForSeconds and Invoke.
		public static float timeScale = 1f;
		public static float time { get { return (float)UnityHost.time; } }
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		internal static Vector3 mouse;
		internal static bool fire, mouseHeld;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static Touch[] touchList = new Touch[0];

		public static Vector3 mousePosition { get { return mouse; } }
		public static Touch[] touches { get { return touchList; } }

		/// <summary>
		/// Only the button named Fire exists, and any other name gives false, where Unity throws
		/// for a button the input manager does not define.
		/// </summary>
		public static bool GetButtonDown (string buttonName) { return buttonName == "Fire" && fire; }
		public static bool GetKeyDown (KeyCode key) { return keys.Contains (key); }
		/// <summary>
		/// An unknown key name maps to KeyCode.None and gives false, where Unity throws for a name
		/// it does not know.
		/// </summary>
		public static bool GetKeyDown (string name) { return keys.Contains (KeyFromName (name)); }
		public static bool GetMouseButton (int button) { return button == 0 && mouseHeld; }

		internal static KeyCode KeyFromName (string name)
		{
			switch (name) {
			case "escape": return KeyCode.Escape;
			case "left": return KeyCode.LeftArrow;
			case "right": return KeyCode.RightArrow;
			case "up": return KeyCode.UpArrow;
			default: return KeyCode.None;
			}
		}

		internal static void EndFrame ()
		{
			fire = mouseHeld = false;
			keys.Clear ();
			touchList = new Touch[0];
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
		public static bool showCursor = true;
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static RuntimePlatform platform = RuntimePlatform.Android;

		public static void OpenURL (string url) { Debug.Log ("Application.OpenURL: " + url); }

		public static void Quit ()
		{
			Debug.Log ("Application.Quit: the game ends");
			UnityHost.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int> ();
		static string file;

		internal static void Load (string path)
		{
			file = path;
			values.Clear ();
			if (File.Exists (path))
				foreach (string line in File.ReadAllLines (path)) {
					int split = line.LastIndexOf ('=');
					values [line.Substring (0, split)] = int.Parse (line.Substring (split + 1));
				}
		}

		public static bool HasKey (string key) { return values.ContainsKey (key); }

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
			// Each change is written to the file at once, while Unity keeps changes in memory
			// until Save or quitting.
			Save ();
		}

		public static void DeleteKey (string key)
		{
			values.Remove (key);
			Save ();
		}

		public static void Save ()
		{
			if (file != null)
				File.WriteAllLines (file, values.Select (pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Debug
	{
		public static void Log (object message) { UnityHost.Log (message.ToString ()); }

		public static void LogError (object message)
		{
			UnityHost.errors++;
			UnityHost.Log ("Error: " + message);
		}

		public static void DrawRay (Vector3 start, Vector3 direction, Color color) { }
	}
}
