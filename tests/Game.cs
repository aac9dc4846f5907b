using System;
using System.IO;
using System.Reflection;
using UnityEngine;

// The engine stand-in and GameManager are static: one game runs at a time.
[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Plays the game through the host as a fresh start would, on a preferences file of its own.</summary>
static class Game
{
	public static string Play (int scene, string commands, string prefs = null)
	{
		PlayerPrefs.FilePath = prefs ?? Prefs ();
		typeof (GameManager).GetField ("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		try
		{
			Host.Run (scene, new StringReader (commands));
		}
		finally
		{
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	public const string Start = "send GameManager HideInstruction\n";

	/// <summary>Chooses the level in the level select and plays it with vehicle 0.</summary>
	public static string PlayLevel (int level, string commands, string prefs = null)
	{
		return Play (2, "send LevelSelect PlayLevel " + level + "\nsend LevelSelect nextBtn\nwait 0.5\n" + commands, prefs);
	}

	/// <summary>A preferences file holding the given key=value lines.</summary>
	public static string Prefs (params string[] lines)
	{
		string path = Path.GetTempFileName ();
		File.WriteAllLines (path, lines);
		return path;
	}

	public static T Get<T> (string name) where T : class
	{
		return GameObject.Find (name).GetComponent<T> ();
	}
}
