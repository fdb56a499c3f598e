using UnityEngine;

// Fills the scene of the build list (see BuildList).
public static class LevelSelectSetup
{
	public static void Build ()
	{
	}
}
