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
		public byte[] bytes { get; internal set; }
	}

	public static class Resources
	{
		static readonly string[] textTypes = { ".csv", ".json", ".txt", ".bytes", ".xml" };

		// Registered prefabs, text files under Resources/ beside the program, else a blank placeholder of the asked type (art).
		public static Object Load(string path, Type type)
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
					t.bytes = File.ReadAllBytes(file);
					t.text = Encoding.UTF8.GetString(t.bytes);
					return t;
				}
			if (type == typeof(Object) || type == typeof(GameObject) || type == typeof(TextAsset) || type.IsSubclassOf(typeof(Component)))
			{
				Debug.Log("Resources.Load: nothing at '" + path + "'");
				return null;
			}
			Object o = (Object)Activator.CreateInstance(type);
			o.name = Path.GetFileName(path);
			return o;
		}
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static void UnloadUnusedAssets() { }
	}

	public enum RuntimePlatform { WindowsEditor, OSXEditor, LinuxEditor, Android, IPhonePlayer, WindowsPlayer, LinuxPlayer, WP8Player }

	public static class Application
	{
		public static void LoadLevel(string name) { Host.pendingScene = name; }
		public static void LoadLevel(int index) { Host.pendingScene = Host.SceneName(index); }
		public static int loadedLevel { get { return Host.levelIndex; } }
		public static string loadedLevelName { get { return Host.levelName; } }
		public static void Quit() { Host.QuitRequested = true; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static string persistentDataPath { get { return AppContext.BaseDirectory; } }
		public static string dataPath { get { return AppContext.BaseDirectory; } }
		public static void CaptureScreenshot(string file) { }
	}

	// Kept in Host.PrefsFile, one "key<TAB>type<TAB>value" a line, written on every change.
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
		static void Set(string key, string value) { Values[key] = value; Save(); }

		public static void Save()
		{
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, string> p in Values) b.Append(Escape(p.Key)).Append('\t').Append(Escape(p.Value)).Append('\n');
			File.WriteAllText(Host.PrefsFile, b.ToString());
		}
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			string s; int v;
			return Values.TryGetValue(key, out s) && int.TryParse(s, out v) ? v : defaultValue;
		}
		public static float GetFloat(string key, float defaultValue = 0f)
		{
			string s; float v;
			return Values.TryGetValue(key, out s) && float.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			string s;
			return Values.TryGetValue(key, out s) ? s : defaultValue;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Host.LogHandler(message == null ? "Null" : message.ToString()); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Log(message); }
		public static void LogWarning(object message, Object context) { Log(message); }
		public static void LogError(object message) { Log(message); }
		public static void LogError(object message, Object context) { Log(message); }
		public static void LogException(Exception e) { Log(e.ToString()); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, Delete, UpArrow, DownArrow, RightArrow, LeftArrow,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Mouse0, Mouse1, Mouse2, Menu
	}

	// Fed by Host.PressKey and Host.MousePosition.
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
		public static bool GetKey(KeyCode key) { return Host.keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return Host.keysUp.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return Host.keysDown.Contains(KeyCode.Mouse0 + button); }
		public static bool GetMouseButton(int button) { return GetMouseButtonDown(button); }
		public static bool GetMouseButtonUp(int button) { return Host.keysUp.Contains(KeyCode.Mouse0 + button); }
		public static Vector3 mousePosition { get { return Host.MousePosition; } }
		public static int touchCount { get { return 0; } }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}
}
