// Stand-in for the Unity engine's run-time services: Time, Input, PlayerPrefs, Debug, Application,
// Screen, GUI, TouchScreenKeyboard, UnityEngine.UI.Button and SceneManagement.SceneManager. What
// the player does reaches them through EngineHost.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		internal static bool sTouch, sWasTouch, sTouchNext;
		internal static readonly HashSet<KeyCode> sKeys = new HashSet<KeyCode>(), sPreviousKeys = new HashSet<KeyCode>(), sKeysNext = new HashSet<KeyCode>();

		public static Vector3 acceleration { get; internal set; }
		public static Vector3 mousePosition { get; internal set; }

		/// <summary>
		/// Only button 0 is tracked, from a single touch flag; Unity reports mouse buttons 0 to 2
		/// separately.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && sTouch; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && sTouch && !sWasTouch; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !sTouch && sWasTouch; }
		public static bool GetKeyDown(KeyCode key) { return sKeys.Contains(key) && !sPreviousKeys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !sKeys.Contains(key) && sPreviousKeys.Contains(key); }

		/// <summary>What the host set since the last frame becomes this frame's state.</summary>
		internal static void NextFrame()
		{
			sWasTouch = sTouch;
			sTouch = sTouchNext;
			sPreviousKeys.Clear();
			sPreviousKeys.UnionWith(sKeys);
			sKeys.Clear();
			sKeys.UnionWith(sKeysNext);
		}
	}

	/// <summary>Values kept in memory and, when the host names a file, loaded from it and written on each change.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> sValues = new Dictionary<string, object>();
		internal static string sFile;

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return sValues.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return sValues.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string defaultValue) { object v; return sValues.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static bool HasKey(string key) { return sValues.ContainsKey(key); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? string.Empty); }

		/// <summary>
		/// Every Set rewrites the whole file at once; Unity keeps changes in memory until
		/// PlayerPrefs.Save is called or the application quits.
		/// </summary>
		static void Set(string key, object value)
		{
			sValues[key] = value;
			if (sFile == null)
				return;
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in sValues)
			{
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string stored = pair.Value is float ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				text.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(stored)).Append('\n');
			}
			File.WriteAllText(sFile, text.ToString());
		}

		internal static void Load(string file)
		{
			sFile = file;
			sValues.Clear();
			if (file == null || !File.Exists(file))
				return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
					continue;
				string key = Unescape(parts[1]), value = Unescape(parts[2]);
				if (parts[0] == "i")
					sValues[key] = int.Parse(value, CultureInfo.InvariantCulture);
				else if (parts[0] == "f")
					sValues[key] = float.Parse(value, CultureInfo.InvariantCulture);
				else
					sValues[key] = value;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

		static string Unescape(string s)
		{
			StringBuilder text = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					text.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c);
				}
				else
					text.Append(s[i]);
			}
			return text.ToString();
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static int loadedLevel { get; internal set; }

		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel(int index) { EngineHost.RequestLoad(index); }

		/// <summary>
		/// Only prints the address; Unity's OpenURL hands the address to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 480;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class GUI
	{
		internal static Vector2? sClick;

		/// <summary>True in the OnGUI pass after the host clicked a point inside the rect (top-left origin).</summary>
		public static bool Button(Rect position, string text)
		{
			// Nothing is drawn and text is ignored; Unity's GUI.Button draws the button and reacts
			// to real mouse or touch events.
			return sClick.HasValue && position.Contains(sClick.Value);
		}
	}

	public enum TouchScreenKeyboardType
	{
		Default
	}

	public class TouchScreenKeyboard
	{
		internal static TouchScreenKeyboard sOpen;

		public string text;
		public bool done { get; internal set; }

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
		{
			// No on-screen keyboard appears, and every argument except text is ignored; Unity
			// opens the device's native keyboard with those settings.
			sOpen = new TouchScreenKeyboard();
			sOpen.text = text;
			return sOpen;
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public class ButtonClickedEvent
		{
			readonly List<Action> mListeners = new List<Action>();

			public void AddListener(Action call) { mListeners.Add(call); }

			public void Invoke()
			{
				foreach (Action call in mListeners.ToArray())
					call();
			}
		}

		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadScene(int sceneBuildIndex) { EngineHost.RequestLoad(sceneBuildIndex); }
	}
}
