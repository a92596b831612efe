// Stand-in for Unity's engine: Resources, TextAsset, Application, PlayerPrefs, Debug, Input, Screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		static readonly string[] textTypes = { ".csv", ".json", ".txt", ".bytes", ".xml" };

		// Registered prefabs, text files under Resources/ beside the program, else a blank placeholder of the asked type (art).
		internal static Object Load(string path, Type type)
		{
			GameObject prefab;
			if (Host.prefabs.TryGetValue(path, out prefab) && (type == typeof(Object) || type == typeof(GameObject))) return prefab;
			if (type == typeof(Object) || type == typeof(TextAsset))
				foreach (string ext in textTypes)
				{
					string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
					if (!File.Exists(file)) continue;
					TextAsset t = new TextAsset();
					t.name = Path.GetFileName(path);
					t.text = File.ReadAllText(file, Encoding.UTF8);
					return t;
				}
			if (type == typeof(Object) || type == typeof(GameObject) || type == typeof(TextAsset) || type.IsSubclassOf(typeof(Component)))
			{
				Debug.Log("Resources.Load: nothing at '" + path + "'");
				return null;
			}
			// Any other asked type, such as Sprite or AudioClip, gets a new blank instance here
			// instead of null, so a missing art path never reads as null, unlike Unity.
			Object o = (Object)Activator.CreateInstance(type);
			o.name = Path.GetFileName(path);
			return o;
		}
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Host.pendingScene = name; }
		public static void LoadLevel(int index) { Host.pendingScene = Host.SceneName(index); }
		public static int loadedLevel { get { return Host.levelIndex; } }
		public static string loadedLevelName { get { return Host.levelName; } }
		public static void Quit() { Host.QuitRequested = true; }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		/// <summary>
		/// Always false here, whereas Unity returns true when running inside the Editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
	}

	// Kept in Host.PrefsFile, one "key<TAB>value" a line, written on every change.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		internal static void Load()
		{
			values = new Dictionary<string, string>();
			if (!File.Exists(Host.PrefsFile)) return;
			foreach (string line in File.ReadAllLines(Host.PrefsFile))
			{
				int tab = line.IndexOf('\t');
				if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
			}
		}
		static Dictionary<string, string> Values { get { if (values == null) Load(); return values; } }
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}

		public static void Save()
		{
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, string> p in Values) b.Append(Escape(p.Key)).Append('\t').Append(Escape(p.Value)).Append('\n');
			File.WriteAllText(Host.PrefsFile, b.ToString());
		}
		public static void SetString(string key, string value) { Values[key] = value; Save(); }
		public static string GetString(string key, string defaultValue = "")
		{
			string s;
			return Values.TryGetValue(key, out s) ? s : defaultValue;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Host.LogHandler(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Warnings and errors print just like Log here, with no level kept, and are internal,
		/// whereas Unity's are public and marked as warning or error.
		/// </summary>
		internal static void LogWarning(object message) { Log(message); }
		internal static void LogError(object message) { Log(message); }
	}

	public enum KeyCode { Escape, W }

	// Fed by Host.PressKey and Host.MousePosition.
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return Host.keysUp.Contains(key); }
		public static Vector3 mousePosition { get { return Host.MousePosition; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed writable fields here, whereas Unity's are read-only properties that follow the
		/// real resolution.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}
}
