/*
 * Builds the store in code: a camera, the "StoreScene" object carrying StoreScene and LockInApps,
 * a hidden reference sprite, three tabs each holding one Content_ child, and the buttons, count
 * texts, sounds and game dialog around them. Every button sends its message to the store object.
 * The script is added first so the tabs and the back and home buttons can then be handed to it.
 */
using UnityEngine;

// Fills the scene of the build list (see BuildList): the store. StoreScene builds the item rows
// itself under the tabs' Content_ parents, copying the sprite collection of "collectionRef".
public static class StoreSetup
{
	public static void Build ()
	{
		SceneKit.Camera ();

		GameObject store = SceneKit.Obj ("StoreScene", 0f, 0f);
		StoreScene script = store.AddComponent<StoreScene> ();
		store.AddComponent<LockInApps> ();

		GameObject collectionRef = SceneKit.Sprite ("collectionRef", "ItemBG_Olive", 0f, 0f, 0);
		// The reference gets a new, empty collection object of its own, and the next line hides it
		// so it is never drawn.
		collectionRef.GetComponent<tk2dSprite> ().Collection = new tk2dSpriteCollectionData ();
		collectionRef.GetComponent<Renderer> ().enabled = false;

		// The tabs hold the rows; the tab buttons above them switch which one is shown.
		script.upGradesTab = SceneKit.Obj ("UpgradesTab", 0f, 0f);
		SceneKit.Obj ("Content_Upgrade", 0f, 0f, script.upGradesTab);
		script.powerUpsTab = SceneKit.Obj ("PowerUpsTab", 0f, 0f);
		SceneKit.Obj ("Content_Powerups", 0f, 0f, script.powerUpsTab);
		script.specialsTab = SceneKit.Obj ("SpecialsTab", 0f, 0f);
		SceneKit.Obj ("Content_Specials", 0f, 0f, script.specialsTab);
		SceneKit.Button ("upgradesTabBtn", "upgrades_tab", -1.5f, 2.6f, store, "upgradeTabSelected");
		SceneKit.Button ("powerUpsTabBtn", "powerups_tab", 0f, 2.6f, store, "powerupTabSelected");
		SceneKit.Button ("specialsTabBtn", "specials_tab", 1.5f, 2.6f, store, "specialsTabSelected");

		// The name must match the script's field exactly, or GetField returns null and SetValue
		// throws.
		SceneKit.SetField (script, "backBtn", SceneKit.Button ("backBtn", "back_btn", -2f, 3.5f, store, "backButton"));
		SceneKit.SetField (script, "homeBtn", SceneKit.Button ("homeBtn", "home_btn", -1.3f, 3.5f, store, "homeBtnPressed"));

		// These are only named and placed; unlike the tabs and the back and home buttons, nothing
		// here hands them to the script.
		SceneKit.Text ("CoinsCount", "0", -0.4f, 3.5f);
		SceneKit.Text ("RelaxCount", "0", 0.6f, 3.5f);
		SceneKit.Text ("helpDeskCount", "0", 1.6f, 3.5f);

		SceneKit.Button ("continueBtn", "continue_btn", -1.8f, -3.5f, store, "continueBtnPressed");
		SceneKit.Button ("restartGameBtn", "restart_btn", -0.9f, -3.5f, store, "restartGameBtnPressed");
		SceneKit.Button ("removeAdsBtn", "remove_ads_btn", 0f, -3.5f, store, "removeAdsButtonPressed");
		SceneKit.Button ("moreGamesBtn", "more_games_btn", 0.9f, -3.5f, store, "moreGamesButtonPressed");
		SceneKit.Button ("rateUsBtn", "rate_us_btn", 1.8f, -3.5f, store, "rateUsBtn");

		SceneKit.Sound ("gameplay_item_popin-out2");
		SceneKit.Sound ("gameplay_purchase_bonus (1)");

		// The same game dialog the other scenes build, parked off screen.
		SceneKit.Dialog ();
	}
}
