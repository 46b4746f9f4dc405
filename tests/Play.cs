using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a new process would (every static fresh, a fixed seed) and runs the start's
/// commands, returning what they printed.
/// </summary>
public static class Play
{
	static StringWriter output;
	static string prefs;
	static Dictionary<FieldInfo, object> initial;
	static MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

	static object Copy(object v) { return v == null || v is string || v.GetType().IsValueType ? v : clone.Invoke(v, null); }

	/// A later start keeps the preferences the one before saved.
	public static void Start(bool android = false, bool later = false)
	{
		// The statics as a new process has them, taken before the game first runs.
		if (initial == null)
			initial = typeof(Menu_GUI).Assembly.GetTypes().Concat(typeof(Program).Assembly.GetTypes())
				.Where(t => !t.ContainsGenericParameters)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => Copy(f.GetValue(null)));
		foreach (KeyValuePair<FieldInfo, object> f in initial) f.Key.SetValue(null, Copy(f.Value));
		if (!later)
		{
			if (prefs != null) File.Delete(prefs);
			prefs = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid() + ".txt");
		}
		PlayerPrefs.path = prefs;
		UnityEngine.Random.seed = 3;
		output = new StringWriter();
		Console.SetOut(output);
		Program.Start(android ? new string[] { "--android" } : new string[0]);
	}

	/// Runs the commands, one a line, and returns what they printed.
	public static string Run(string commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string line in commands.Split('\n')) Program.Command(line);
		return output.ToString();
	}
}
