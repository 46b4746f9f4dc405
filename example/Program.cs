/*
 * Drives the game with no display. Main calls Start once, then passes each input line to Command
 * until input ends or the game quits. Command turns words into simulated pointer, key and tilt
 * input, and advances time only by calling Engine.Frame. Click finds a button by its visible label
 * among those the last frame drew. Show prints the scene, buttons, texts, bars and song, and in
 * GameScene also the player and the nearest cubes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part on an 800x480 screen at 60 frames a second. It loads
/// LoadingScene, then reads commands from standard input until input ends or the game quits.
/// Points are screen pixels, y growing downward as the GUI draws.
/// </summary>
public static class Program
{
	/// <summary>
	/// Last pointer position in Input's coordinates, with y counted from the bottom; release lifts
	/// the finger at this same place.
	/// </summary>
	static Vector3 finger;

	public static int Main(string[] args)
	{
		Start(args);
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) Command(line);
		return 0;
	}

	/// The web build by default (Global's own), the Android build with --android.
	public static void Start(string[] args)
	{
		Screen.width = 800;
		Screen.height = 480;
		if (Array.IndexOf(args, "--android") >= 0) Global.web = false;
		Scenes.Register();
		Application.LoadLevel("LoadingScene");
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Finger(float x, float y, bool pressed)
	{
		// Commands give y from the top while Input counts it from the bottom, so on the 480-high
		// screen y 100 becomes 380.
		finger = new Vector3(x, Screen.height - y, 0f);
		Input.SetMouse(finger, pressed);
		Engine.Frame();
		// A button pressed in a frame hides the ones drawn after it: one more frame draws them all.
		if (!pressed) Engine.Frame();
	}

	public static void Command(string line)
	{
		string[] w = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		float x;
		switch (w[0])
		{
		case "wait":
			// Seconds become frames, rounded: wait 0.5 runs 30 frames and wait 0 runs none; it
			// stops early if the game quits.
			for (int i = (int)Math.Round(Number(w[1]) * 60); i > 0 && !Application.quit; i--) Engine.Frame();
			break;
		case "click":
			// Exactly two numbers click at that point; anything else, such as click play, is taken
			// as a label prefix.
			if (w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
			{
				Finger(x, Number(w[2]), true);
				Finger(x, Number(w[2]), false);
			}
			else Click(line.Substring(line.IndexOf("click") + 5).Trim());
			break;
		case "press":
		case "move":
			Finger(Number(w[1]), Number(w[2]), true);
			break;
		case "release":
			// Undoes the flip, since Finger flips y again: a stored 380 gives 100, which Finger
			// turns back into 380.
			Finger(finger.x, Screen.height - finger.y, false);
			break;
		case "key":
			// The name must match a KeyCode member exactly, or Enum.Parse throws; one frame then
			// lets scripts see the key.
			Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
			Engine.Frame();
			break;
		case "tilt":
			Input.acceleration = new Vector3(Number(w[1]), Number(w[2]), 0f);
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	/// A label as a person reads it: tags and line breaks aside.
	static string Label(string text) { return Regex.Replace(Regex.Replace(text, "<[^>]*>", ""), "\\s+", " ").Trim(); }

	static bool OnScreen(Rect r)
	{
		float cx = r.x + r.width / 2f, cy = r.y + r.height / 2f;
		return cx >= 0f && cx < Screen.width && cy >= 0f && cy < Screen.height;
	}

	static void Click(string label)
	{
		// Takes the first button in drawing order whose label starts with the text, ignoring case.
		GUI.Drawn button = GUI.drawn.Find(b => Label(b.text).StartsWith(label, StringComparison.OrdinalIgnoreCase));
		if (button == null) Console.WriteLine("no button " + label);
		else if (!OnScreen(button.rect)) Console.WriteLine(label + " is off screen");
		else
		{
			Finger(button.rect.x + button.rect.width / 2f, button.rect.y + button.rect.height / 2f, true);
			Finger(button.rect.x + button.rect.width / 2f, button.rect.y + button.rect.height / 2f, false);
		}
	}

	static void Show()
	{
		Console.WriteLine("scene: " + Engine.level);
		foreach (GUI.Drawn b in GUI.drawn)
			if (OnScreen(b.rect)) Console.WriteLine("button: " + Label(b.text) + " at " + (int)b.rect.x + "," + (int)b.rect.y);
		foreach (GameObject go in Engine.objects)
		{
			if (!go.activeInHierarchy) continue;
			if (go.guiText && go.guiText.text != "" && go.guiText.color.a > 0f) Console.WriteLine("text: " + Label(go.guiText.text));
			if (go.guiTexture && go.name.StartsWith("bar_")) Console.WriteLine(go.name + ": " + go.guiTexture.pixelInset.width.ToString("F1", CultureInfo.InvariantCulture));
			// Only the first AudioSource of an object counts, so Social_Hub's second source never
			// shows as a song.
			if (go.audio && go.audio.isPlaying && go.audio == go.GetComponents<AudioSource>()[0])
				Console.WriteLine("song: " + go.audio.clip.name + " at volume " + go.audio.volume.ToString("F1", CultureInfo.InvariantCulture));
		}
		if (Global.mat != null) Console.WriteLine("tunnel colour: " + Global.mat.color);
		GameObject camera = GameObject.Find("Main Camera");
		if (camera == null) return;
		Vector3 centre = Global.rings[Global.array_index].transform.position, player = camera.transform.position;
		Console.WriteLine("player at " + (player - centre) + ", speed " + Move.speed.ToString("F1", CultureInfo.InvariantCulture));
		// Prefabs are kept out of Engine.objects, so only live cubes ahead of the player count.
		List<GameObject> cubes = Engine.objects.FindAll(c => c.activeInHierarchy && c != camera && c.GetComponent<BoxCollider>() && c.transform.position.z > player.z);
		cubes.Sort((a, b) => a.transform.position.z.CompareTo(b.transform.position.z));
		foreach (GameObject c in cubes.GetRange(0, Math.Min(12, cubes.Count)))
		{
			MonoBehaviour[] scripts = c.GetComponents<MonoBehaviour>();
			// A cube with no scripts reports its parent's instead, such as the pivot that a
			// RollingPiece moves.
			if (scripts.Length == 0) scripts = c.transform.parent.GetComponents<MonoBehaviour>();
			Console.WriteLine("cube " + (c.transform.position - centre) + " " + (c.transform.position.z - player.z).ToString("F0", CultureInfo.InvariantCulture) + " ahead, " + string.Join("+", Array.ConvertAll(scripts, s => s.GetType().Name)));
		}
	}
}
