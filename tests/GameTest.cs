using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one per process: tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the start with a fresh PlayerPrefs file: it plays the start's
/// commands and reads the log. A script's exception in the log fails the test.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter log = new StringWriter ();
	readonly string prefs = Path.GetTempFileName ();

	protected GameTest ()
	{
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", prefs);
		Console.SetOut (log);
		Restart ();
	}

	/// <summary>The program started anew: only the PlayerPrefs file is left of the last run.</summary>
	protected static void Restart (bool autoAdapt = false)
	{
		Host.Reset ();
		UnityEngine.Random.InitState (7);
		LevelSelection.lvl = 0;
		GameManager.temp = 0;
		Commands.Boot (autoAdapt);
	}

	protected static void Run (params string[] lines)
	{
		foreach (var line in lines)
			Commands.Execute (line);
	}

	protected string Log => log.ToString ();

	protected static GameObject Find (string name) => Host.Objects.First (g => g.name == name);

	protected static bool Shown (string name) => Find (name).activeInHierarchy;

	public void Dispose ()
	{
		Console.SetOut (console);
		File.Delete (prefs);
		Assert.DoesNotContain ("Exception", Log);
	}
}
