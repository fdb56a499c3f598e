/*
 * Keeps the saved game's store locks. It sits on the "MainMenu" and "StoreScene" objects, whose
 * restart dialogs call resetAllValues to put back a new game: day 1, no coins or power-ups, every
 * store item locked and no rack update pending. A fresh install has saved no day yet, so Awake
 * puts back a new game before the main menu, the first scene after the splash, reads any of it.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour {

	/// <summary>
	/// Every lock key that StoreScene and LevelManagerScript read: the racks and their upgrades,
	/// then the scanner, the card machine and the ads.
	/// </summary>
	static readonly string[] LOCK_KEYS = {
		"SHAMPOORACK_LOCKED", "PREF_SHAMPOODETERGENTRACK_LOCKED", "SHAMPOODETERGENTSPERFUMES_LOCKED",
		"BISCUITSRACK_LOCKED", "BISCUITSJAMSRACK_LOCKED", "BISCUITSJAMSCEREALSRACK_LOCKED",
		"SPICESRACK_LOCKED", "SPICESGRAINSRACK_LOCKED", "SPICESGRAINSFLOURRACK_LOCKED",
		"CANDYSHOPRACK_LOCKED", "PREF_CANDYLOVERACK_LOCKED", "PREF_LITTLEANGELSRACK_LOCKED",
		"GUMSRACK_LOCKED", "PREF_GUMSBATTERIESRACK_LOCKED",
		"MILKDRINKSRACK_LOCKED", "MILKDRINKSJUICESRACK_LOCKED",
		"PREF_GROMARTRACK_LOCKED", "PREF_GOGROCRACK_LOCKED",
		"PREF_HUHUBAKERYRACK_LOCKED", "PREF_BAKEFUNRACK_LOCKED",
		"SCANNER_LOCKED", "CCMACHINE_LOCKED", "REMOVEADS_LOCKED"
	};

	/// <summary>
	/// The rack updates bought in the store that the next gameplay shows.
	/// </summary>
	static readonly string[] UPDATE_KEYS = {
		"SHAMPOORACK_CURRENT_UPDATE", "BISCUITSRACK_CURRENT_UPDATE", "SPICESRACK_CURRENT_UPDATE",
		"CANDYSHOP_CURRENT_UPDATE", "GUMSRACK_CURRENT_UPDATE", "MILKRACK_CURRENT_UPDATE",
		"GROCERYRACK_CURRENT_UPDATE", "BAKERYRACK_CURRENT_UPDATE"
	};

	void Awake () {
		// Only a game never saved reads day 0; every saved game is on day 1 or later.
		if (PlayerPrefs.GetInt ("CURRENT_LEVEL") == 0) {
			resetAllValues ();
		}
	}

	public void resetAllValues () {
		PlayerPrefs.SetInt ("CURRENT_LEVEL", 1);
		PlayerPrefs.SetInt ("LEVELS_UNLOCKED", 1);
		PlayerPrefs.SetInt ("COINS_EARNED", 0);
		PlayerPrefs.SetInt ("AUTOSERV_QTY", 0);
		PlayerPrefs.SetInt ("RELAX_QTY", 0);
		foreach (string key in LOCK_KEYS) {
			PlayerPrefsX.SetBool (key, true);
		}
		foreach (string key in UPDATE_KEYS) {
			PlayerPrefs.SetInt (key, 0);
		}
		// Lets the delivery car bring the first rack again on day 3.
		GameManager.Instance.isRackOnCarShown = false;
	}
}
