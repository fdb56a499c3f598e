using UnityEngine;

// Fills the scene of the build list (see BuildList).
public static class CarSetup
{
	public static void Build ()
	{
	}
}
