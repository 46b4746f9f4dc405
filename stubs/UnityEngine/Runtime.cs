// Stand-in for the Unity engine: time, screen, input set by the host, the immediate GUI, the
// application, the log and PlayerPrefs kept in a file.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum KeyCode { Backspace = 8, Escape = 27 }

	public enum FontStyle { Normal, Bold }

	public enum TextAnchor { MiddleCenter = 4 }

	/// Set by the host before a frame; the presses and releases last one frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		static bool held, down, up;
		static KeyCode? key;

		public static void SetMouse(Vector3 position, bool pressed)
		{
			mousePosition = position;
			down = pressed && !held;
			up = !pressed && held;
			held = pressed;
		}

		public static void PressKey(KeyCode k) { key = k; }

		internal static void EndFrame()
		{
			down = up = false;
			key = null;
		}

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode k) { return key == k; }
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public int fontSize;
		public bool richText;
		public FontStyle fontStyle;
		public Font font;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();

		public GUIStyle() { }

		public GUIStyle(GUIStyle other)
		{
			fontSize = other.fontSize;
			richText = other.richText;
			fontStyle = other.fontStyle;
			font = other.font;
			alignment = other.alignment;
			normal = new GUIStyleState { background = other.normal.background, textColor = other.normal.textColor };
			hover = new GUIStyleState { background = other.hover.background, textColor = other.hover.textColor };
		}
	}

	public static class GUI
	{
		public class Drawn
		{
			public Rect rect;
			public string text;
			public GUIStyle style;
		}

		/// The buttons drawn in the last OnGUI pass.
		public static List<Drawn> drawn = new List<Drawn>();

		/// True in the frame the mouse is released inside rect (GUI y grows downward).
		public static bool Button(Rect rect, string text, GUIStyle style)
		{
			drawn.Add(new Drawn { rect = rect, text = text, style = style });
			return Input.GetMouseButtonUp(0) && rect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public static class Application
	{
		public static bool quit;
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }

		public static void Quit()
		{
			quit = true;
			Debug.Log("quit");
		}

		public static void OpenURL(string url) { Debug.Log("open: " + url); }
		public static void ExternalEval(string script) { Debug.Log("page runs: " + script); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// Kept in a file, so a later start reads them.
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create), "unity-player-prefs.txt");
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, string>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
						values[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
			}
			return values;
		}

		public static string GetString(string key) { string v; return Values().TryGetValue(key, out v) ? v : ""; }
		public static void SetString(string key, string value) { Values()[key] = value; }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Values()) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(path, lines);
		}
	}
}
