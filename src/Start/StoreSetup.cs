using UnityEngine;

// Fills the scene of the build list (see BuildList).
public static class StoreSetup
{
	public static void Build ()
	{
	}
}
