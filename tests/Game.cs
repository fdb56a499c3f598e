using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Standin;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Starts the game as the player does, on a saved game of its own, and plays it with the player's
// typed commands; keeps every log line.
public class Game : IDisposable
{
	public readonly List<string> Log = new List<string> ();
	readonly string prefs = Path.Combine (Path.GetTempPath (), "supermarket-test-" + Guid.NewGuid () + ".txt");
	CommandRunner runner;

	public Game (int seed = 1)
	{
		Runtime.PrefsFile = prefs;
		UnityEngine.Random.InitState (seed);
		Runtime.Log = Log.Add;
		NewApp ();
	}

	// Each test is a new start of the app: no game state kept from another test's run.
	static void NewApp ()
	{
		typeof (GameManager).GetField ("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue (null, null);
		typeof (ConsoliAds).GetField ("onRewardedVideoAdCompletedEvent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue (null, null);
	}

	// Saved values set before the game starts, as a saved game would have them.
	public Game Saved (string key, int value)
	{
		PlayerPrefs.SetInt (key, value);
		return this;
	}

	public Game Saved (string key, string value)
	{
		PlayerPrefs.SetString (key, value);
		return this;
	}

	// The player quits the app and starts it again on the same saved game.
	public Game Restart ()
	{
		Do ("quit");
		NewApp ();
		return Start ();
	}

	public Game Start ()
	{
		runner = new CommandRunner (Log.Add);
		runner.Begin ();
		return this;
	}

	public Game Do (params string[] commands)
	{
		foreach (string c in commands)
			runner.Run (c);
		return this;
	}

	public Game Wait (float seconds) { return Do ("wait " + seconds.ToString (System.Globalization.CultureInfo.InvariantCulture)); }

	public string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name; } }

	public GameObject Find (string name) { return GameObject.Find (name); }

	public static int Int (string key) { return PlayerPrefs.GetInt (key); }

	// What a test reads of a shown object: its text, sprite, whether it is drawn, its height.
	public static string Text (Game g, string name) { return g.Find (name).GetComponent<TextMesh> ().text; }

	public static string Sprite (GameObject go) { return go.GetComponent<tk2dSprite> ().CurrentSprite; }

	public static bool Shown (Game g, string name) { return g.Find (name).GetComponent<Renderer> ().enabled; }

	public static float Y (Game g, string name) { return g.Find (name).transform.position.y; }

	public bool Logged (string text) { return Log.Any (l => l.Contains (text)); }

	public void Dispose ()
	{
		Runtime.Reset ();
		Runtime.Log = Console.WriteLine;
		Runtime.PrefsFile = null;
		File.Delete (prefs);
	}
}
