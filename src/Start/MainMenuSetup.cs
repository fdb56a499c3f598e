using UnityEngine;

// Fills the scene of the build list (see BuildList).
public static class MainMenuSetup
{
	public static void Build ()
	{
	}
}
