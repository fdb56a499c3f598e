using UnityEngine;

// Fills the scene of the build list (see BuildList).
public static class SplashSetup
{
	public static void Build ()
	{
	}
}
