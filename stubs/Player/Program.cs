// Stand-in for the Unity player on the phone (not the real one): loads scene 0 of the game's build
// list, runs its frames at a fixed step, and plays the touch screen from typed commands, read from
// standard input or from a file given as the first argument.
using System;
using System.IO;
using Standin;

public static class Program
{
	public static int Main (string[] args)
	{
		TextReader input = Console.In;
		for (int i = 0; i < args.Length; i++) {
			if (args [i] == "--prefs" && i + 1 < args.Length)
				Runtime.PrefsFile = args [++i];
			else if (args [i] == "--seed" && i + 1 < args.Length)
				UnityEngine.Random.InitState (int.Parse (args [++i]));
			else
				input = File.OpenText (args [i]);
		}
		CommandRunner runner = new CommandRunner (Console.WriteLine);
		runner.Begin ();
		string line;
		while ((line = input.ReadLine ()) != null)
			if (!runner.Run (line))
				break;
		return 0;
	}
}
