/*
 * Holds shared game and round state in one object, created on first read of Instance, together
 * with enums for scene names, the last power-up dialog and sprite sorting layers.
 */
using UnityEngine;

public class GameManager {

	public enum SceneName
	{
		MainMenu,
		levelSelect,
		Upgrade,
		PowerUp,
		Special,
		Gameplay,
		Store,
		CarScene
	}

	public enum LastPowerUpDialogFor
	{
		None,
		Scanner,
		CCMachine
	}

	/// <summary>
	/// Higher values draw in front, so Dialogs (19) cover UI (17), which covers Machines (14).
	/// </summary>
	public enum SortingOrder
	{
		WindowOutside = 0,
		Background = 3,
		Racks = 5,
		RackItem = 8,
		Customer = 10,
		Counter = 11,
		CounterItems = 12,
		Machines = 14,
		UI = 17,
		Dialogs = 19
	}

	static GameManager instance;

	/// <summary>
	/// The private constructor makes Instance the only way to reach the object.
	/// </summary>
	GameManager(){}

	public static GameManager Instance {
		get {
			if(instance == null)
				instance = new GameManager ();

			return instance;
		}
	}

	public int coinsEarned = 0;
	public int autoServe=0;
	public int relaxAvailable = 0;
	public string lastPowerUpDialogFor="Scanner";
	public int lives = 0;
	public int lastCustomerImage;
	public string CurrentLevelRack;
	public bool isRackOnCarShown = false;
	public string[] currentLevelUpdates;
	public float totalBill;
	public float paymentByCustomer;
	public bool isCustomerPmtReceived;
	/// <summary>
	/// Cleared by ItemPackedScript when an item is packed and read by Drag when orderItem is
	/// released.
	/// </summary>
	public bool isItemValueEntered = false;
	public float balance;
	public bool isReturningBalance;
	public int returnedNotes;
	public int totalNotes;
	public float xPosOfBalancePmt = 0.6f;
	public int PATIENCE_TIME = 60;

	public bool isHandAssistanceActivated = true;
	public bool isrewardedvideobuttonpress = false;
	public bool isrewardedVideoAvailable = false;
	public LastPowerUpDialogFor lastPowerupDialog;
	public SceneName comingFromScene;

}
