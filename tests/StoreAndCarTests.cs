/*
 * Tests the rack-delivery car scene and the store by driving a Game through clicks, drags and
 * timed waits, then reading scene objects and saved values. Each test starts from OnDay, which
 * saves a day and a coin total and restarts, so the new session begins from those values. The
 * small helpers read a dialog's text, a sprite's name, a price's dimming or the wobbling store
 * rows. Assertions check both what is on screen and the saved values behind it.
 */
using System.Linq;
using Standin;
using UnityEngine;
using Xunit;

// Rack deliveries, the car scene and the store, played as a new user does.
public class StoreAndCarTests
{
	// A saved game on that day with every rack still locked: a new game, then the saved day.
	static Game OnDay (int day, int coins = 0)
	{
		// The first five-second wait lets the splash give way to the main menu before any value is
		// saved.
		Game g = new Game ().Start ().Wait (5);
		// The values are saved before Restart, so the restarted game begins on that day with those
		// coins; the second wait passes the splash again.
		return g.Saved ("CURRENT_LEVEL", day).Saved ("COINS_EARNED", coins).Restart ().Wait (5);
	}

	/// <summary>
	/// Reads the TextMesh on writtenText, the object whose text the dialog and purchase tests
	/// check.
	/// </summary>
	static string Said (Game g) { return g.Find ("writtenText").GetComponent<TextMesh> ().text; }

	static string Sprite (Game g, string name) { return g.Find (name).GetComponent<tk2dSprite> ().CurrentSprite; }

	// The store rows that wobble to catch the eye, by their name's picture.
	static string[] Highlighted ()
	{
		// A store row counts as highlighted only if it is named itemBGImg and has a ButtonEffect;
		// the row is named by the sprite on its second child.
		return Runtime.Live ().Where (o => o.name == "itemBGImg" && o.GetComponent<ButtonEffect> () != null)
			.Select (o => o.transform.GetChild (1).GetComponent<tk2dSprite> ().CurrentSprite).ToArray ();
	}

	/// <summary>
	/// A price counts as dimmed when its red channel is under 0.5, as it is for a rack already
	/// bought.
	/// </summary>
	static bool Dimmed (Game g, string price) { return g.Find (price).GetComponent<tk2dSprite> ().color.r < 0.5f; }

	[Fact]
	public void DueDayPlaysTheCarWhoseDialogOpensTheStoreOnThatRack ()
	{
		// Day 3 is a due day, so Continue leads to the car scene with the shampoo rack in the car.
		using (Game g = OnDay (3)) {
			g.Do ("click continueBtn").Wait (1);
			Assert.Equal ("CarScene", g.Scene);
			Assert.Equal ("Shampoo_Rack_InCar", Sprite (g, "Rack"));
			// The car starts off the left edge and, four seconds later, stops at x 1.42, checked
			// to two decimals.
			Assert.True (g.Find ("Car").transform.position.x < -2.4f);
			g.Wait (4);
			Assert.True (g.Logged ("car reached"));
			Assert.Equal (1.42f, g.Find ("Car").transform.position.x, 2);
			// The dialog waits off screen to the left until three more seconds slide it to x 0.
			Assert.True (g.Find ("GameDialog").transform.position.x < -3f);
			g.Wait (3);
			Assert.Equal (0f, g.Find ("GameDialog").transform.position.x);
			Assert.Contains ("truck \n just brought Shampoo", Said (g));

			// The dialog's second button opens the store on the upgrades tab with only the
			// delivered rack's row wobbling.
			g.Do ("click button2").Wait (1);
			Assert.Equal ("NewStoreScene", g.Scene);
			Assert.NotNull (g.Find ("UpgradesTab"));
			Assert.Equal (new[] { "Shampoo_rack_text" }, Highlighted ());
		}
	}

	// The rest of the table of due days (day 3 above), and a day with no delivery.
	[Theory]
	[InlineData (5, "Biscuits", "Biscuits_rack_text")]
	[InlineData (7, "Spices", "Spices_rack_text")]
	[InlineData (10, "CandyShop", "CandyShop_rack_text")]
	[InlineData (14, "Gum", "Gums_rack_text")]
	[InlineData (17, "Perfumes", "Perfumes_rack_text")]
	[InlineData (19, "Juices", "Juices_rack_text")]
	[InlineData (20, "Cereals", "Cereals_rack_text")]
	[InlineData (24, "GroMart", "GroMart_rack_text")]
	[InlineData (27, "CandyLove", "CandyLove_rack_text")]
	[InlineData (30, "HuhuBakery", "HuhuBakery_rack_text")]
	[InlineData (33, "Batteries", "Batteries_rack_text")]
	[InlineData (36, "GoGroc", "GoGroc_rack_text")]
	[InlineData (38, "LittleAngels", "LittleAngel_rack_text")]
	[InlineData (40, "BakeFun", "BakeFun_rack_text")]
	[InlineData (4, null, null)]
	public void EachDueDayBringsItsRack (int day, string rack, string row)
	{
		using (Game g = OnDay (day)) {
			// Day 4 has no delivery, so its row expects Continue to go straight to gameplay.
			g.Do ("click continueBtn").Wait (1);
			if (rack == null) {
				Assert.Equal ("GamePlayNew", g.Scene);
				return;
			}
			Assert.Equal (rack + "_Rack_InCar", Sprite (g, "Rack"));
			// Seven seconds cover the car's four and the dialog's three before its second button
			// is clicked.
			g.Wait (7).Do ("click button2").Wait (1);
			Assert.Contains (row, Highlighted ());
		}
	}

	[Fact]
	public void LockedRackShowsALockToTheStoreAndItsItemsCannotBePicked ()
	{
		using (Game g = OnDay (3)) {
			// Back from the store lands on level select, and Level3 reopens day 3 with the shampoo
			// rack still locked.
			g.Do ("click continueBtn").Wait (8).Do ("click button2").Wait (1).Do ("click backBtn").Wait (1);
			Assert.Equal ("LevelSelect", g.Scene);
			g.Do ("click Level3").Wait (8);
			Assert.Equal ("GamePlayNew", g.Scene);
			Assert.Equal ("lock-1", Sprite (g, "LockBtn_Shampoo_rack"));
			Assert.Equal ("Shampoo_rack", g.Find ("LockBtn_Shampoo_rack").transform.parent.name);

			// The first order of day 3 is from the shampoo rack: it stays there.
			GameObject item = g.Find ("orderItem");
			Assert.StartsWith ("Shampoos_", Sprite (g, "orderItem"));
			// An item from the locked rack dragged to the table stays at the rack's height and is
			// hidden.
			g.Do ("drag orderItem TableCollider").Wait (1);
			Assert.Equal (g.Find ("Shampoo_rack").transform.position.y, item.transform.position.y, 2);
			Assert.False (item.GetComponent<Renderer> ().enabled);

			// The lock opens the store without homeBtn.
			g.Do ("click LockBtn_Shampoo_rack").Wait (1);
			Assert.Equal ("NewStoreScene", g.Scene);
			Assert.NotNull (g.Find ("UpgradesTab"));
			Assert.Null (g.Find ("homeBtn"));
		}
	}

	[Fact]
	public void BuyingTakesThePriceAndTheCountsFollowUntilCoinsRunOut ()
	{
		// With 4000 coins, the shampoo rack takes 1000, leaving 3000.
		using (Game g = OnDay (1, 4000)) {
			g.Do ("click storeBtn").Wait (1);
			Assert.NotNull (g.Find ("UpgradesTab"));
			Assert.Equal ("4000", g.Find ("CoinsCount").GetComponent<TextMesh> ().text);

			g.Do ("click ItemPrice_1").Wait (1);
			Assert.Equal ("Item Purchased", Said (g));
			Assert.Equal (3000, Game.Int ("COINS_EARNED"));
			Assert.Equal ("3000", g.Find ("CoinsCount").GetComponent<TextMesh> ().text);
			Assert.False (PlayerPrefsX.GetBool ("SHAMPOORACK_LOCKED"));
			Assert.True (Dimmed (g, "ItemPrice_1"));
			Assert.False (Dimmed (g, "ItemPrice_2"));
			// A second click on the bought rack writes its press message no further time and takes
			// no coins.
			g.Do ("click closeBtn", "click ItemPrice_1").Wait (1);
			Assert.Single (g.Log, l => l.Contains ("Shampoo rack purchase btn pressed"));
			Assert.Equal (3000, Game.Int ("COINS_EARNED"));

			g.Do ("click specialsTabBtn");
			Assert.NotNull (g.Find ("SpecialsTab"));
			Assert.Null (g.Find ("UpgradesTab"));
			g.Do ("click powerUpsTabBtn");
			Assert.NotNull (g.Find ("PowerUpsTab"));
			Assert.Null (g.Find ("SpecialsTab"));
			// Four power-up purchases spend the remaining 3000, leaving 0 coins with two of each
			// power-up.
			g.Do ("click ItemPrice_3", "click closeBtn", "click ItemPrice_3", "click closeBtn");
			g.Do ("click ItemPrice_4", "click closeBtn", "click ItemPrice_4", "click closeBtn").Wait (1);
			Assert.Equal (new[] { "0", "2", "2" }, new[] { "CoinsCount", "helpDeskCount", "RelaxCount" }
				.Select (t => g.Find (t).GetComponent<TextMesh> ().text));
			Assert.Equal (2, Game.Int ("AUTOSERV_QTY"));

			// With 0 coins each further purchase shows the not-enough-coins message and changes no
			// count.
			g.Do ("click ItemPrice_4").Wait (1);
			Assert.Equal ("You do not have enough \n SUPA COINS", Said (g));
			Assert.Equal (new[] { 0, 2 }, new[] { Game.Int ("COINS_EARNED"), Game.Int ("RELAX_QTY") });
			g.Do ("click closeBtn", "click ItemPrice_1").Wait (1);
			Assert.Equal ("You do not have enough \n SUPA COINS", Said (g));
			Assert.True (PlayerPrefsX.GetBool ("SCANNER_LOCKED"));
		}
	}

	// Called from the gameplay the store opens on that tab and Back leaves; from the menu, Home.
	[Theory]
	[InlineData ("click storeBtn", "UpgradesTab", "homeBtn")]
	[InlineData ("click moreCash", "SpecialsTab", "backBtn")]
	[InlineData ("click moreHelps", "PowerUpsTab", "backBtn")]
	public void StoreOpensOnTheTabItWasCalledForAndLeavesToLevelSelect (string open, string tab, string leave)
	{
		using (Game g = OnDay (2)) {
			// The moreCash and moreHelps buttons are in gameplay, so those rows play past the car
			// scene first.
			if (leave == "backBtn")
				g.Do ("click continueBtn").Wait (6);
			g.Do (open).Wait (1);
			Assert.Equal ("NewStoreScene", g.Scene);
			// Exactly one of the three tabs exists, the one the store was opened for.
			Assert.Equal (new[] { tab }, new[] { "UpgradesTab", "PowerUpsTab", "SpecialsTab" }.Where (t => g.Find (t) != null));
			g.Do ("click " + leave).Wait (1);
			Assert.Equal ("LevelSelect", g.Scene);
		}
	}

	[Theory]
	[InlineData ("continueBtn", "[scene] 2 LevelSelect")]
	[InlineData ("rateUsBtn", "[OpenURL] https://example.com/rate-us")]
	[InlineData ("moreGamesBtn", "[OpenURL] https://play.google.com/")]
	[InlineData ("removeAdsBtn", "BuyItem(remove_ads)")]
	public void StoreContinuesOpensLinksAndAsksBillingForRemoveAds (string button, string logged)
	{
		using (Game g = OnDay (2)) {
			g.Do ("click storeBtn").Wait (1).Do ("click " + button).Wait (1);
			// Remove Ads stays locked even after its button, since that click only asks billing to
			// buy.
			Assert.True (g.Logged (logged));
			Assert.True (PlayerPrefsX.GetBool ("REMOVEADS_LOCKED"));
		}
	}

	[Fact]
	public void StoreRestartAsksAndYesWipesTheProgress ()
	{
		using (Game g = OnDay (7, 900)) {
			// The store click before restart spends nothing, so 900 coins is still the total to
			// compare.
			g.Do ("click storeBtn").Wait (1).Do ("click ItemPrice_1").Wait (1).Do ("click restartGameBtn").Wait (1);
			Assert.Equal (0f, g.Find ("GameDialog").transform.position.x);
			Assert.True (g.Find ("button1").activeInHierarchy && g.Find ("button3").activeInHierarchy);
			// The third button closes the restart dialog and leaves day 7 and 900 coins as they
			// were.
			g.Do ("click button3").Wait (1);
			Assert.Equal (new[] { 7, 900 }, new[] { Game.Int ("CURRENT_LEVEL"), Game.Int ("COINS_EARNED") });

			// The first button resets progress to day 1 with 0 coins and goes to level select.
			g.Do ("click restartGameBtn").Wait (1).Do ("click button1").Wait (1);
			Assert.Equal ("LevelSelect", g.Scene);
			Assert.Equal (new[] { 1, 0 }, new[] { Game.Int ("CURRENT_LEVEL"), Game.Int ("COINS_EARNED") });
		}
	}

	// Shampoo is bought on its day, and the drinks update for the milk rack with it.
	[Fact]
	public void BoughtRackArrivesWithItsEffectAndItsItemsCanBeServed ()
	{
		using (Game g = OnDay (3, 4750)) {
			g.Do ("click continueBtn").Wait (8).Do ("click button2").Wait (1);
			// 4750 coins pay for the shampoo rack and the fifth price before leaving the store.
			g.Do ("click ItemPrice_1", "click closeBtn", "click ItemPrice_5", "click closeBtn", "click backBtn").Wait (1);
			g.Do ("click Level3");
			// Polls in tenths of a second, at most fifty times, until gameplay loads.
			for (int i = 0; i < 50 && g.Scene != "GamePlayNew"; i++)
				g.Wait (0.1f);
			GameObject shampoo = g.Find ("Shampoo_rack"), milk = g.Find ("Milk_rack");
			g.Wait (0.3f);
			// A tenth to nine tenths of full scale means the unlock animation is underway, with
			// particles at the rack.
			Assert.InRange (shampoo.transform.localScale.x, 0.05f, 0.95f);
			Assert.Equal (shampoo.transform.position, g.Find ("unlockRackParticles").transform.position);
			Assert.Null (g.Find ("LockBtn_Shampoo_rack"));
			Assert.Equal ("Milk_rack", Sprite (g, "Milk_rack"));
			g.Wait (1);
			// The milk rack first shows Drinks_1 as new stock, then switches to the drinks rack
			// sprite while scaling back up.
			Assert.Equal ("Drinks_1", Sprite (g, "newInventory"));
			g.Wait (1.5f);
			Assert.Equal ("Drinks_rack", Sprite (g, "Milk_rack"));
			Assert.InRange (milk.transform.localScale.x, 0f, 0.95f);
			g.Wait (3);
			Assert.Equal (new Vector2 (1f, 1f), (Vector2)shampoo.transform.localScale);

			Assert.StartsWith ("Shampoos_", Sprite (g, "orderItem"));
			g.Do ("drag orderItem TableCollider").Wait (1);
			// A served shampoo item comes to rest at this point on the table instead of returning
			// to its rack.
			Assert.Equal (new Vector3 (-1.933239f, -2.247256f, 0f), g.Find ("orderItem").transform.position);
		}
	}
}
