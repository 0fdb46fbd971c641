using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game through the host, the way a player types it, from a fresh set of saved keys.</summary>
public abstract class HostTest
{
	static readonly StringWriter output = new StringWriter();

	static HostTest ()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt"));
	}

	/// <summary>Starts the game at the scene with only the saved keys given ("key=int key=float."), types the commands, and returns what was printed.</summary>
	protected static string Play (string scene, string saved, params string[] commands)
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		foreach (string[] kv in saved.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=')))
		{
			if (kv[1].Contains('.')) PlayerPrefs.SetFloat(kv[0], float.Parse(kv[1], CultureInfo.InvariantCulture));
			else PlayerPrefs.SetInt(kv[0], int.Parse(kv[1]));
		}
		output.GetStringBuilder().Clear();
		Console.SetOut(output);
		Host.Start(scene);
		return Type(commands);
	}

	/// <summary>Types more commands; returns all that was printed since Play.</summary>
	protected static string Type (params string[] commands)
	{
		foreach (string command in commands) Host.Execute(command);
		return output.ToString();
	}

	/// <summary>The scene's object of that name, active or not.</summary>
	protected static GameObject Object (string name) { return Engine.scene.First(o => o.name == name); }

	protected static bool Active (string name) { return Object(name).activeSelf; }
	protected static string Text (string name) { return Object(name).GetComponent<UILabel>().text; }
	protected static int Key (string key) { return PlayerPrefs.GetInt(key); }
}
