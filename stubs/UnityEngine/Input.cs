// Stand-in for Unity's engine (UnityEngine): PlayerPrefs, Application and Input.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Only Escape exists in this stub; Unity's KeyCode has every key.
	/// </summary>
	public enum KeyCode { Escape }

	public enum RuntimePlatform { Android }

	// Values live in PlayerPrefs.txt in the working folder, one key=value a line.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(FileName))
						foreach (string line in File.ReadAllLines(FileName))
						{
							int eq = line.LastIndexOf('=');
							values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
						}
				}
				return values;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			var lines = new List<string>();
			foreach (var pair in Values)
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(FileName, lines);
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		/// <summary>
		/// Always Android here, whatever the machine; Unity reports the platform it runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) { Host.levelToLoad = name; }
		public static void OpenURL(string url) { Debug.Log("[url] " + url); }
		public static void Quit() { PlayerPrefs.Save(); Host.quit = true; }
	}

	// Set by the host for one frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool mouseDown, mouseUp;
		internal static KeyCode? key;
		public static bool GetKeyDown(KeyCode k) { return key == k; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
	}
}
