// Stand-in for the Unity engine (UnityEngine): resources, time, input, screen, saved preferences and scene loading.
// EngineHost feeds them; PlayerPrefs live in memory for the run.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>The asset registered under that path, else null.</summary>
		public static Object Load(string path) => EngineHost.assets.TryGetValue(path, out Object asset) ? asset : null;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		internal static bool down, up;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
	}

	public static class Screen
	{
		public static int width { get; } = 640;
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value) => values[key] = value;
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void Save() { }
	}

	public enum SystemLanguage { Chinese, English, Unknown }

	public static class Application
	{
		internal static string pendingLevel;

		public static SystemLanguage systemLanguage
		{
			get
			{
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
					case "zh": return SystemLanguage.Chinese;
					case "en": return SystemLanguage.English;
					default: return SystemLanguage.Unknown;
				}
			}
		}

		/// <summary>The scene built last, for the host to read.</summary>
		public static string loadedLevelName { get; internal set; }

		/// <summary>Before the next frame the scene is emptied and the one registered under that name is built.</summary>
		public static void LoadLevel(string name) => pendingLevel = name;
	}
}
