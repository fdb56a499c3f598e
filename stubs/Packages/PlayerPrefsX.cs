// Stand-in for the PlayerPrefsX helper script (not the real one), written from how the game calls
// it: bools kept in PlayerPrefs as the ints 1 (true) and 0 (false).
using UnityEngine;

public class PlayerPrefsX
{
	public static bool GetBool (string name)
	{
		return PlayerPrefs.GetInt (name) == 1;
	}

	public static bool GetBool (string name, bool defaultValue)
	{
		return PlayerPrefs.GetInt (name, defaultValue ? 1 : 0) == 1;
	}

	public static void SetBool (string name, bool value)
	{
		PlayerPrefs.SetInt (name, value ? 1 : 0);
	}
}
