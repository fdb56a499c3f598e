using Standin;
using UnityEngine;

// Fills the scene of the build list (see BuildList): the main menu with its buttons, the game dialog
// it shows (restart, exit, rate us), the daily bonus popup, the birds and the background music.
public static class MainMenuSetup
{
	public static void Build ()
	{
		Runtime.RegisterResource ("bird", () => SceneKit.Sprite ("bird", "bird", 0f, 0f, 1));

		SceneKit.Camera ();
		SceneKit.Sprite ("background", "mainmenu_bg", 0f, 0f, (int)GameManager.SortingOrder.Background);

		GameObject music = SceneKit.Sound ("BgSound");
		music.GetComponent<AudioSource> ().loop = true;
		music.GetComponent<AudioSource> ().Play ();
		music.AddComponent<BgSoundController> ();

		SceneKit.Sound ("POP UP - 01");
		SceneKit.Sound ("gameplay_item_popin-out2 (1)");
		SceneKit.Sound ("BUTTON (1)");

		GameObject menu = SceneKit.Obj ("MainMenu", 0f, 0f);
		menu.AddComponent<MainMenuScript> ();
		menu.AddComponent<LockInApps> ();

		SceneKit.Sprite ("Maintitle", "main_title", 0f, 2.6f, (int)GameManager.SortingOrder.UI);
		SceneKit.Particles ("Sparkles", 0f, 2.6f);
		SceneKit.Sprite ("boy", "boy", -4f, -0.4f, (int)GameManager.SortingOrder.Customer);
		SceneKit.Sprite ("Girl", "girl", 0.9f, -0.4f, (int)GameManager.SortingOrder.Customer);

		SceneKit.Button ("playBtn", "play_btn", -0.8f, -2f, menu, "playBtnPressed");
		SceneKit.Button ("continueBtn", "continue_btn", 0.8f, -2f, menu, "continueBtnPressed");
		SceneKit.Button ("storeBtn", "store_btn", -1.65f, -3.2f, menu, "storeButtonPressed");
		SceneKit.Button ("restartGameBtn", "restart_btn", -0.55f, -3.2f, menu, "restartGameBtnPressed");
		SceneKit.Button ("removeAdsBtn", "removeads_btn", 0.55f, -3.2f, menu, "removeAdsButtonPressed");
		SceneKit.Button ("moreFun", "morefun_btn", 1.65f, -3.2f, menu, "moreGamesButtonPressed");
		SceneKit.Button ("rateUsBtn", "rateus_btn", -1.9f, 3.6f, menu, "rateUsBtn");
		SceneKit.Button ("exitBtn", "exit_btn", 1.9f, 3.6f, menu, "exitBtnPressed");

		SceneKit.Dialog ();
		BonusPopup ();

		GameObject birds = SceneKit.Obj ("Birds", 0f, 0f);
		BirdFlyingScript flying = birds.AddComponent<BirdFlyingScript> ();
		flying.leftPoint = SceneKit.Obj ("leftPoint", -3.2f, 3f, birds);
		flying.rightPoint = SceneKit.Obj ("rightPoint", 3.2f, 3.3f, birds);
	}

	// The daily bonus popup, parked off screen as BonusSceneScript leaves it. Its children keep the
	// order the script fetches them by: 2 to 5 the boxes (each tagged with the colour that names its
	// open sprite), 7 the result text, 8 the rays that turn behind the chosen box, 9 the stars, 10 the
	// banner hidden when the shuffle starts; 6 shows the coins won ("dailyBonus" tag).
	static void BonusPopup ()
	{
		GameObject popup = SceneKit.Obj ("MainObjBonusScene", 100f, 0f);
		GameObject bonus = SceneKit.Sound ("BonusScene");
		SceneKit.SetField (bonus.AddComponent<BonusSceneScript> (), "MainObjBonusScene", popup);

		SceneKit.Sprite ("bonusBg", "DailyBonus_bg", 0f, 0f, (int)GameManager.SortingOrder.Dialogs, popup);
		SceneKit.Sprite ("bonusTitle", "DailyBonus_title", 0f, 2.2f, 20, popup);
		string[] colours = { "Red", "Purple", "Blue", "Green" };
		for (int i = 0; i < colours.Length; i++) {
			GameObject box = SceneKit.Button (colours [i] + "Box", "Box_Close_" + colours [i], -1.5f + i, -0.5f, bonus, "boxSelected", popup);
			box.tag = colours [i];
			box.GetComponent<tk2dSprite> ().SortingOrder = 22;
			box.GetComponent<tk2dButton> ().enabled = false;
		}
		GameObject coins = SceneKit.Text ("bonusCoins", "", 0f, 0.7f, popup);
		coins.tag = "dailyBonus";
		coins.transform.localScale = new Vector3 (0f, 0f, 1f);
		SceneKit.Text ("lowerText", "Pick a box", 0f, -2f, popup);
		SceneKit.Sprite ("rays", "DailyBonus_rays", 0f, -0.5f, 20, popup).GetComponent<Renderer> ().enabled = false;
		SceneKit.Particles ("stars", 0f, -0.5f, popup);
		SceneKit.Sprite ("bonusBanner", "DailyBonus_banner", 0f, 1.2f, 22, popup);

		// The shuffle: red and blue swap slots, then purple and green, then the four swap in pairs.
		SceneKit.Path ("Box1Path", Slot (0), Arc (0, 2, 1f), Slot (2));
		SceneKit.Path ("Box3Path", Slot (2), Arc (0, 2, -1f), Slot (0));
		SceneKit.Path ("Box2Path", Slot (1), Arc (1, 3, 1f), Slot (3));
		SceneKit.Path ("Box4Path", Slot (3), Arc (1, 3, -1f), Slot (1));
		SceneKit.Path ("Box1Path2", Slot (2), Arc (2, 1, 1f), Slot (1));
		SceneKit.Path ("Box4Path2", Slot (1), Arc (1, 2, -1f), Slot (2));
		SceneKit.Path ("Box2Path2", Slot (3), Arc (3, 0, 1.5f), Slot (0));
		SceneKit.Path ("Box3Path2", Slot (0), Arc (0, 3, -1.5f), Slot (3));
	}

	// A box slot of the popup (once it stands at the origin), and a point above or below two slots.
	static Vector3 Slot (int i)
	{
		return new Vector3 (-1.5f + i, -0.5f, 0f);
	}

	static Vector3 Arc (int from, int to, float lift)
	{
		return new Vector3 ((Slot (from).x + Slot (to).x) / 2f, -0.5f + lift, 0f);
	}
}
