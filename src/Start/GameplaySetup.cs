using Standin;
using UnityEngine;

// Fills the scene of the build list (see BuildList): the gameplay, "GamePlayNew". LevelManagerScript
// runs the day: it builds the customers (CustomerBO) and each order item itself and looks the rest
// up by name. This code makes that rest: the top bar with its buttons, the racks, the counter with
// its table, calculator, register, cash tray, card machine and scanner (GameplaySetup.Counter.cs),
// the hands, particles and sounds, the game dialog and the prompts (GameplaySetup.Dialogs.cs).
//
// Drops are decided by intersecting box colliders, so the places below keep every dragged thing
// away from any target but its own: the racks (where order items appear) far above the table;
// the customer's notes (CashTransaction) above the cash tray's slots, open or shut; the change
// slots below Col_Return; the receipts away from their hand-over spots; the scanner away from
// the price tag.
public static partial class GameplaySetup
{
	// The world spots the scripts move things to, and the ones this layout hands them.
	const float CalculatorY = -2.9f;        // the calculator slides in x to -3.55 and out to -6.42
	const float TrayX = 0f;                 // the cash tray slides in y to -1.89 and out to -5.31
	const float CCMachineX = 0.73f;         // the card machine slides in y to -3.77 and out to -7.08

	public static void Build ()
	{
		Runtime.RegisterResource ("CustomerMove", () => new RuntimeAnimatorController { name = "CustomerMove" });
		Runtime.RegisterResource ("showDemandAnim", () => new RuntimeAnimatorController { name = "showDemandAnim" });

		SceneKit.Camera ();
		// First of the objects named "bg" (the dialogs have one each), so the level manager finds it.
		SceneKit.Sprite ("bg", "gameplay_bg", 0f, 0f, (int)GameManager.SortingOrder.Background);

		GameObject levelManager = SceneKit.Obj ("LevelManager", 0f, 0f);
		LevelManagerScript manager = levelManager.AddComponent<LevelManagerScript> ();

		TopBar (levelManager, manager);
		Racks ();
		Counter (levelManager);
		Hands ();
		Effects ();
		Sounds ();
		SceneKit.Dialog ();
		Prompts (levelManager);
		FinalScene ();

		// Coins fly from the served customer to the coins count at the top.
		SceneKit.Path ("p1", new Vector3 (0.61f, 0.5f, 0f), new Vector3 (-0.8f, 2.4f, 0f), new Vector3 (-2.1f, 3.6f, 0f));

		GameObject day = SceneKit.Sprite ("DayDialog", "day1", -6.81f, 0f, (int)GameManager.SortingOrder.Dialogs);
		manager.dayNumImg = day;
	}

	// The top bar: coins, lives, customers served, auto serve (help desk), relax, their "+" buttons
	// to the store, pause and the hand assistance switch.
	static void TopBar (GameObject levelManager, LevelManagerScript manager)
	{
		int ui = (int)GameManager.SortingOrder.UI;
		SceneKit.Sprite ("Coins", "supaCoinsIcon", -2.1f, 3.6f, ui);
		manager.coinsCountText = SceneKit.Text ("CoinsCount", "0", -1.65f, 3.6f);
		manager.coinsCountText.transform.localScale = new Vector3 (0.1f, 0.1f, 1f);
		SceneKit.Button ("moreCash", "plus_btn", -1.2f, 3.6f, levelManager, "goToStoreFromSpecial");

		SceneKit.Sprite ("HeartsBack", "hearts_back", -0.75f, 3.6f, ui);
		SceneKit.Text ("heartText", "1", -0.75f, 3.6f);

		SceneKit.Sprite ("CharacterBar", "character_bar", -0.05f, 3.6f, ui);
		SceneKit.Text ("CharactersCount", "0/0", -0.05f, 3.6f);

		SceneKit.Button ("helpDesk", "autoserve2", 0.6f, 3.6f, levelManager, "automaticallyDealCustomer");
		manager.autoServText = SceneKit.Text ("helpDeskCount", "0", 0.6f, 3.3f);
		SceneKit.Button ("moreHelps", "plus_btn", 0.9f, 3.6f, levelManager, "goToStoreFromPowerUp");

		SceneKit.Button ("RelaxFeature", "relax", 1.3f, 3.6f, levelManager, "relaxCustomer");
		SceneKit.Text ("RelaxCount", "0", 1.3f, 3.3f);
		SceneKit.Button ("moreRelax", "plus_btn", 1.6f, 3.6f, levelManager, "goToStoreFromPowerUp");

		SceneKit.Button ("PauseBtn", "pause_btn", 2.1f, 3.6f, levelManager, "PauseBtnPressed");

		SceneKit.Sprite ("AssistanceBtnBack", "assistance_back", 2.1f, 2.9f, ui);
		SceneKit.Button ("HandAssistanceBtn", "hand_assistance", 2.1f, 2.9f, levelManager, "handAssistanceBtnPressed");
	}

	// The eight racks on the back wall, two rows well above the counter: an order item appears on
	// its rack with a box of 1.3 by 1.5 and must not touch the table. The five racks the store
	// sells start hidden; the level manager shows the bought ones. Items of the upgrades (detergents,
	// jams, ...) take the rack of their first kind (see ItemBO.parentRackForImg).
	static void Racks ()
	{
		GameObject shelves = SceneKit.Obj ("Shelves", 0f, 0f);
		string[] top = { "Shampoo", "Biscuits", "Spices", "CandyShop" };
		string[] bottom = { "Milk", "Grocery", "Bakery", "Gum" };
		for (int i = 0; i < 4; i++) {
			SceneKit.Sprite (top [i] + "_rack", top [i] + "_rack", -1.5f + i, 2.4f, (int)GameManager.SortingOrder.Racks, shelves)
				.GetComponent<Renderer> ().enabled = false;
			GameObject rack = SceneKit.Sprite (bottom [i] + "_rack", bottom [i] + "_rack", -1.5f + i, 1.25f, (int)GameManager.SortingOrder.Racks, shelves);
			if (bottom [i] == "Gum")
				rack.GetComponent<Renderer> ().enabled = false;
		}
		// Lends its sprite collection to the order items and the customers' demands.
		SceneKit.Sprite ("tempInventoryItem", "Milk_1", -20f, 0f, (int)GameManager.SortingOrder.RackItem).GetComponent<tk2dSprite> ().Collection = new tk2dSpriteCollectionData ();

		// The price tag rides on the current order item (the level manager parents it there); the
		// scanner reads its box.
		GameObject tag = SceneKit.Sprite ("PriceTag", "price_tag", 0f, 0f, 14, shelves);
		tag.AddComponent<BoxCollider> ();
		tag.GetComponent<Renderer> ().enabled = false;
		SceneKit.Text ("price", "0", 0f, 0f, tag).GetComponent<Renderer> ().enabled = false;
	}

	// The direction hand that shows a drag (MoveHand) and the pointing hand that shows a key.
	static void Hands ()
	{
		GameObject direction = SceneKit.Sprite ("Directionhand", "hand", -20f, 0f, (int)GameManager.SortingOrder.UI);
		direction.AddComponent<MoveHand> ();
		direction.GetComponent<Renderer> ().enabled = false;
		GameObject pointing = SceneKit.Sprite ("Pointinghand", "hand_pointing", -20f, 0f, (int)GameManager.SortingOrder.UI);
		pointing.AddComponent<Animator> ().enabled = false;
		SceneKit.Sprite ("tutorialBG", "tutorial_bg", -20f, 0f, 9);
	}

	static void Effects ()
	{
		string[] names = { "Sparkles", "SparklesGreen", "Glow", "CoinsParticles", "bagParticles", "DollarParticles",
			"ItemPlaceParticles", "AngrySmoke", "MovementSpark", "Hit", "CoinsRainyParticles", "LevelCompleteParticles",
			"autoServeEarnParticles", "unlockRackParticles" };
		foreach (string name in names)
			SceneKit.Particles (name, 0f, 0f);
		// Where they show: the bag, the help desk, the customer, the table.
		GameObject.Find ("bagParticles").transform.position = new Vector3 (1.58f, -0.6f, 0f);
		GameObject.Find ("Sparkles").transform.position = new Vector3 (0.6f, 3.6f, 0f);
		GameObject.Find ("Glow").transform.position = new Vector3 (0.6f, 3.6f, 0f);
		GameObject.Find ("SparklesGreen").transform.position = new Vector3 (0.61f, 0.5f, 0f);
		GameObject.Find ("AngrySmoke").transform.position = new Vector3 (0.61f, 1.2f, 0f);
		GameObject.Find ("ItemPlaceParticles").transform.position = new Vector3 (-1.93f, -2.25f, 0f);
	}

	static void Sounds ()
	{
		GameObject music = SceneKit.Sound ("GP");
		music.GetComponent<AudioSource> ().loop = true;
		music.GetComponent<AudioSource> ().Play ();
		string[] names = { "Btn_sound1", "BUTTON (1)", "newBtnSound", "TILL RECEIPT", "gameplay_item_placement",
			"gameplay_item_popin-out", "gameplay_item_popin-out2 (1)", "gameplay_item_popin-out2 (2)",
			"gameplay_item_sparkle (3)", "gameplay_item_sparkle (4)", "gameplay_item_sparkle (5)",
			"gameplay_level_complete", "gameplay_level_fail", "gameplay_price_detector",
			"gameplay_taskfinish_sparkle (3)" };
		foreach (string name in names)
			SceneKit.Sound (name);
	}
}
