// Stand-in for the Unity engine: Application, PlayerPrefs, Debug, Time, Input, Screen and
// QualitySettings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";

		// The page address a web build runs in; here the ABSOLUTE_URL setting, empty when unset.
		public static string absoluteURL
		{
			get { return Environment.GetEnvironmentVariable("ABSOLUTE_URL") ?? ""; }
		}

		// No scene files exist here: a load is recorded and printed, and nothing is unloaded.
		public static void LoadLevel(string name)
		{
			loadedLevel = -1;
			loadedLevelName = name;
			Console.WriteLine("[load] scene " + name);
		}

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			loadedLevelName = "";
			Console.WriteLine("[load] build index " + index);
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("[url] " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("[quit]");
			Host.Quitting = true;
		}

		public static float GetStreamProgressForLevel(string levelName)
		{
			return 1;
		}

		// A licence check: this stand-in never has a Pro licence.
		public static bool HasProLicense()
		{
			return false;
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, int> values;

		// The file named by the PLAYERPREFS_PATH setting, else playerprefs.txt in the working folder.
		public static string Path
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt"; }
		}

		private static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(Path) ? File.ReadAllLines(Path).Select(l => l.Split('='))
						.ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				}
				return values;
			}
		}

		internal static void Reload()
		{
			values = null;
		}

		public static int GetInt(string key)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(Path, Values.Select(p => p.Key + "=" + p.Value));
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode
	{
		None, Space, Return, Escape,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public static class Input
	{
		// True in the frame after the host pressed the key.
		public static bool GetKeyDown(KeyCode key)
		{
			return Host.Keys.Contains(key);
		}
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class QualitySettings
	{
		public static float shadowDistance { get; set; }
		public static int shadowCascades { get; set; }
	}
}
