using UnityEngine;

// Fills the scene of the build list (see BuildList).
public static class GameplaySetup
{
	public static void Build ()
	{
	}
}
