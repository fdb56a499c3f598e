/*
 * Drives gameplay features end to end through the Game driver, reading only the live scene, saved
 * preferences and the log. SavedDay writes the saved values before Start, so the app reads them at
 * launch. A test then enters the day either by Play, straight through Continue, or by Buy, which
 * first spends the saved coins in the store and then takes Continue and the level button. Pack,
 * Customer and Dialog look up scene objects by name, so they only work once the gameplay scene has
 * loaded and a customer is at the counter. Each Game sits in a using block, whose Dispose resets
 * the runtime and deletes that run's prefs file.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

// The card machine, scanner, patience, power-ups, pause and hints in the gameplay, each
// played from the start on a saved game, the power-ups bought in the store.
public class GameplayFeatureTests
{
	// A saved day with its coins; the store still sells the card machine and the scanner.
	static Game SavedDay (int day, int coins = 0, int seed = 1)
	{
		// The seed goes to UnityEngine.Random.InitState in the Game constructor, so the same seed
		// replays the same random draws; for example, seed 3 gives the card-paying customer the
		// card test expects.
		return new Game (seed).Saved ("CURRENT_LEVEL", day).Saved ("COINS_EARNED", coins)
			.Saved ("CCMACHINE_LOCKED", 1).Saved ("SCANNER_LOCKED", 1);
	}

	// From the menu: Continue into the saved day until the first customer stands at the counter.
	static Game Play (Game g) { return g.Wait (5).Do ("click continueBtn").Wait (5.5f); }

	// From the menu: buys power-up rows (1 scanner, 2 card machine, 3 auto-serve, 4 relax) in the
	// store, then Continue and the level select play the saved day.
	static void Buy (Game g, params int[] rows)
	{
		// The waits let the menu, the store scene and its tab appear before each next click.
		g.Wait (5).Do ("click storeBtn").Wait (2).Do ("click powerUpsTabBtn").Wait (1);
		foreach (int row in rows)
			g.Do ("click ItemPrice_" + row).Wait (1).Do ("click closeBtn").Wait (1);
		// CURRENT_LEVEL is read only after the purchases, so the click goes to the saved day's
		// level button; the seven seconds then bring the first customer to the counter.
		g.Do ("click continueBtn").Wait (1).Do ("click Level" + Game.Int ("CURRENT_LEVEL")).Wait (7);
	}

	// Puts the shown item on the counter, keys in the price its tag reads and packs it in the bag.
	static void Pack (Game g, int customer)
	{
		// The price is read before the item is moved.
		string price = Text (g, "price");
		g.Do ("drag orderItem TableCollider").Wait (2);
		// Each character becomes one button: "1.9" clicks 1, point, 9.
		foreach (char c in price)
			g.Do ("click " + (c == '.' ? "point" : c.ToString ()));
		// The bag lies under the numbered customer, so callers pass the number of the customer at
		// the counter, 1 for the first.
		g.Do ("click add").Wait (1).Do ("drag orderItem Customer" + customer + "/troley/bag").Wait (2);
	}

	static CustomerBO Customer (Game g) { return g.Find ("LevelManager").GetComponent<LevelManagerScript> ().getCurrentCustomer (); }

	/// <summary>
	/// If the part is missing, FindChild yields null and reading gameObject throws, so the test
	/// fails at this point.
	/// </summary>
	static GameObject Dialog (Game g, string part) { return g.Find ("GameDialog").transform.FindChild (part).gameObject; }

	[Fact]
	public void CardCustomerPaysOnTheBoughtCardMachine ()
	{
		// The 6000 saved coins buy row 2, and the next line expects 1000 left, a price of 5000.
		using (Game g = SavedDay (2, 6000, 3).Start ()) {
			Buy (g, 2);
			Assert.Equal (1000, Game.Int ("COINS_EARNED"));
			Pack (g, 1);
			Pack (g, 1);
			Assert.Equal ("CARD-1", Sprite (g.Find ("paymentBtn")));
			string bill = Text (g, "CalculatorText");

			g.Do ("click paymentBtn").Wait (1);
			Assert.Equal (-3.77f, Y (g, "CCMachineObj"), 2);
			g.Do ("drag paymentBtn CardSlot").Wait (1);
			Assert.True (Shown (g, "CardSlot"));
			// The card path asks for no total on the counter.
			Assert.True (Y (g, "EnterTotal") < 0f);
			// For a whole bill of 12 this keys 13; the wrong amount brings the EnterCorrectPrice
			// prompt up to y 1.157.
			foreach (char c in (int.Parse (bill) + 1).ToString ())
				g.Do ("click Pos" + c);
			g.Do ("click PosEnter").Wait (1.5f);
			Assert.Equal (1.157f, Y (g, "EnterCorrectPrice"), 2);

			// Only the whole part counts: the bill and a half is taken.
			g.Do ("click CC_Clear");
			foreach (char c in bill)
				g.Do ("click Pos" + c);
			// For a bill of 12 this keys 12.5; the prompt then falls below zero and the slip gets
			// a Drag, so it can be dragged to its slot.
			g.Do ("click PosPoint", "click Pos5", "click PosEnter").Wait (2);
			Assert.True (Y (g, "EnterCorrectPrice") < 0f);
			Assert.NotNull (g.Find ("POSbillSlip").GetComponent<Drag> ());
			g.Do ("drag POSbillSlip Col_billSlip").Wait (3);
			Assert.Equal ("1/2", Text (g, "CharactersCount"));
			// The served count of 1/2 and the machine back at its stowed height of -7.08 show the
			// payment finished.
			Assert.Equal (-7.08f, Y (g, "CCMachineObj"), 2);
		}
	}

	[Fact]
	public void LockedCardMachineLeavesCashOnlyAndItsButtonLeadsToTheStore ()
	{
		// Same seed as the card test but with no coins and no purchase, so the machine stays
		// locked and the same customer pays cash.
		using (Game g = Play (SavedDay (2, 0, 3).Start ())) {
			Pack (g, 1);
			Pack (g, 1);
			Assert.Equal (PaymentMode.Cash, Customer (g).paymentMode);
			Assert.Equal ("hand_money", Sprite (g.Find ("paymentBtn")));
			g.Do ("click paymentBtn").Wait (1);
			Assert.True (g.Find ("CashTransaction").transform.childCount > 0);
			Assert.Equal (-7.08f, Y (g, "CCMachineObj"), 2);

			g.Do ("click CCMachineImg").Wait (2);
			Assert.Equal ("NewStoreScene", g.Scene);
			Assert.NotNull (g.Find ("PowerUpsTab"));
		}
	}

	[Fact]
	public void BoughtScannerReadsThePriceOfTheItemOnTheCounter ()
	{
		using (Game g = SavedDay (2, 6000).Start ()) {
			Buy (g, 1);
			// The scanner costs 3000 of the 6000 coins.
			Assert.Equal (3000, Game.Int ("COINS_EARNED"));
			string price = Text (g, "price");
			// Scanning with nothing on the counter leaves the calculator at 0.
			g.Do ("drag barCodeObj PriceTag").Wait (1);
			Assert.Equal ("0", Text (g, "CalculatorText"));

			g.Do ("drag orderItem TableCollider").Wait (2);
			Assert.Equal (1.157f, Y (g, "EnterPrice"), 2);
			g.Do ("drag barCodeObj PriceTag").Wait (1.5f);
			Assert.Equal (price, Text (g, "CalculatorText"));
			// The scan also sets totalBill, reached here through the static GameManager.Instance.
			Assert.Equal (float.Parse (price), GameManager.Instance.totalBill);
			Assert.True (Y (g, "EnterPrice") < 0f);

			g.Do ("drag orderItem Customer1/troley/bag").Wait (2);
			Assert.True (g.Logged ("Hiding PriceTag"));
			Assert.True (Y (g, "PriceTag") > 1f);
		}
	}

	[Fact]
	public void PatienceRunsThroughTheMoodsThenCostsTheHeartThenTheGame ()
	{
		using (Game g = Play (SavedDay (2).Start ())) {
			CustomerBO first = Customer (g);
			Transform bar = first.getPatienceBar ().transform;
			float full = bar.localScale.y;
			string[] moods = new string[3];
			// Waits of 20, 20 and 10 seconds sample the mood at 20, 40 and 50 seconds of the
			// 60-second patience; the part of the sprite name after the last underscore is the
			// mood.
			for (int i = 0; i < 3; i++) {
				g.Wait (i == 2 ? 10 : 20);
				moods [i] = Sprite (first.expression).Split ('_').Last ();
			}
			Assert.Equal (new[] { "smile", "sad", "angry" }, moods);
			Assert.True (bar.localScale.y < full / 5f);
			Assert.Equal (new Color (1f, 0.78039217f, 0.78039217f, 1f), first.customerFace.GetComponent<tk2dSprite> ().color);
			Assert.NotNull (first.customerFace.GetComponent<iTween> ());
			Assert.True (g.Find ("AngrySmoke").GetComponent<ParticleSystem> ().isPlaying);

			// Ten more seconds run the patience out: the heart count drops to 0 and the customer
			// walks off, counted as the first of two.
			g.Wait (10);
			Assert.Equal ("0", Text (g, "heartText"));
			Assert.True (first.customerObject.transform.position.x > 5f);
			Assert.Equal ("1/2", Text (g, "CharactersCount"));

			// Sixty-four more seconds let the second customer's patience run out too, and with no
			// hearts left the game-over dialog sits at the origin.
			g.Wait (64);
			Assert.Equal (Vector3.zero, g.Find ("GameDialog").transform.position);
			Assert.Equal ("Game Over", Text (g, "writtenText"));
			Assert.Equal (new[] { "gp_home_btn", "video", "gp_restartr_btn", "gp_store_btn" },
				new[] { "button1", "button2", "button3", "button4" }.Select (b => Sprite (Dialog (g, b))));
		}
	}

	[Fact]
	public void AutoServeIsExplainedOnDayFourAndServesTheCustomerAtOnce ()
	{
		using (Game g = SavedDay (3, 2000).Start ()) {
			// Spending both bought auto-serves finishes day 3, and button4 then moves on to day 4,
			// whose opening dialog explains auto-serve.
			Buy (g, 3, 3);
			Assert.Equal ("2", Text (g, "helpDeskCount"));
			g.Do ("click helpDesk").Wait (4).Do ("click helpDesk").Wait (9);
			Assert.Equal ("0", Text (g, "helpDeskCount"));
			g.Do ("click button4").Wait (5.5f);
			Assert.Equal (4, Game.Int ("CURRENT_LEVEL"));
			Assert.Contains ("auto serve", Text (g, "writtenText"));

			// After the explanation is closed, the auto-serve icon shows briefly and is gone 1.5
			// seconds later.
			g.Do ("click closeBtn").Wait (0.5f);
			Assert.NotNull (g.Find ("autoServeIcon"));
			g.Wait (1.5f);
			Assert.Null (g.Find ("autoServeIcon"));
			Assert.Equal ("2", Text (g, "helpDeskCount"));
			g.Do ("click helpDesk").Wait (3);
			Assert.Equal ("1", Text (g, "helpDeskCount"));
			Assert.Equal ("1/3", Text (g, "CharactersCount"));
			Assert.Equal (0.61f, Customer (g).customerObject.transform.position.x, 2);
		}
	}

	[Fact]
	public void RelaxRefillsTheCustomersPatience ()
	{
		using (Game g = SavedDay (2, 500).Start ()) {
			Buy (g, 4);
			// Twenty seconds take the first customer's patience below 40.
			g.Wait (20);
			Assert.True (Customer (g).getPatienceTime () < 40);
			g.Do ("click RelaxFeature");
			// Relax sets the patience to exactly 60 in the same step, with no wait needed.
			Assert.Equal (60, Customer (g).getPatienceTime ());
			Assert.EndsWith ("_happy", Sprite (Customer (g).expression));
			Assert.Equal ("0", Text (g, "RelaxCount"));
		}
	}

	[Theory]
	[InlineData ("moreCash", "SpecialsTab")]
	[InlineData ("moreHelps", "PowerUpsTab")]
	[InlineData ("moreRelax", "PowerUpsTab")]
	public void PlusButtonsOpenTheStoreOnTheirTab (string button, string tab)
	{
		using (Game g = Play (SavedDay (2).Start ())) {
			g.Do ("click " + button).Wait (2);
			Assert.Equal ("NewStoreScene", g.Scene);
			Assert.NotNull (g.Find (tab));
		}
	}

	[Fact]
	public void PowerUpDialogsComeCardMachineFirstThenScannerAndLeadToTheStore ()
	{
		using (Game g = Play (SavedDay (2, 6000).Start ())) {
			string[] icons = new string[2];
			// The first pass reads the card machine dialog, then closes it and restarts the day
			// through pause and button3, so the second pass reads the scanner dialog.
			for (int i = 0; i < 2; i++) {
				Assert.Equal (0f, g.Find ("GameDialog").transform.position.x);
				icons [i] = Sprite (Dialog (g, "icon"));
				if (i < 1)
					g.Do ("click closeBtn", "click PauseBtn").Wait (1).Do ("click button3").Wait (5.5f);
			}
			Assert.Equal (new[] { "pos", "barcode scanner" }, icons);
			// button2 on the scanner dialog opens the store on its power-ups tab.
			g.Do ("click button2").Wait (2);
			Assert.Equal ("NewStoreScene", g.Scene);
			Assert.NotNull (g.Find ("PowerUpsTab"));
		}
	}

	[Fact]
	public void PauseStandsTheDayStillUntilContinueAndRestartOrHomeKeepTheDay ()
	{
		using (Game g = Play (SavedDay (2).Start ())) {
			g.Do ("click PauseBtn").Wait (1);
			Assert.Equal ("Game Paused", Text (g, "writtenText"));
			// PauseBtnPressed ran past its wait: the game stops only after it.
			Assert.True (g.Logged ("LogScreen(Game Paused)"));
			// With timeScale at 0, twenty seconds of waiting leave the patience where it was.
			Assert.Equal (0f, Time.timeScale);
			int left = Customer (g).getPatienceTime ();
			g.Wait (20);
			Assert.Equal (left, Customer (g).getPatienceTime ());

			// button2 acts as Continue: time runs again and patience drops within two seconds.
			g.Do ("click button2").Wait (2);
			Assert.Equal (1f, Time.timeScale);
			Assert.True (Customer (g).getPatienceTime () < left);

			// The app going to the background saves the time, and there the customer's patience stands still.
			Assert.Equal ("", PlayerPrefs.GetString ("PREF_LAST_MINIMIZED"));
			left = Customer (g).getPatienceTime ();
			// Forty seconds between pause and resume leave patience unchanged and set
			// PREF_LAST_MINIMIZED, which was empty before.
			g.Do ("pause").Wait (40).Do ("resume");
			Assert.NotEqual ("", PlayerPrefs.GetString ("PREF_LAST_MINIMIZED"));
			Assert.Equal (left, Customer (g).getPatienceTime ());

			// button3 replays the same day: the count returns to 0/2 and the new first customer's
			// patience is near full.
			g.Do ("click PauseBtn").Wait (1).Do ("click button3").Wait (5.5f);
			Assert.Equal ("GamePlayNew", g.Scene);
			Assert.Equal ("0/2", Text (g, "CharactersCount"));
			Assert.True (Customer (g).getPatienceTime () > 55);

			// button1 goes home with the time scale back at 1 and day 2 still saved.
			g.Do ("click PauseBtn").Wait (1).Do ("click button1").Wait (2);
			Assert.Equal ("MainMenu", g.Scene);
			Assert.Equal (1f, Time.timeScale);
			Assert.Equal (2, Game.Int ("CURRENT_LEVEL"));
		}
	}

	[Fact]
	public void HandAssistanceSwitchIsKeptAndDayOneAlwaysShowsHints ()
	{
		using (Game g = Play (SavedDay (2).Start ())) {
			Assert.True (Shown (g, "Directionhand"));
			// Turning assistance off hides the hand and dims the switch, its red channel below 1.
			g.Do ("click HandAssistanceBtn").Wait (0.5f);
			Assert.False (Shown (g, "Directionhand"));
			Assert.True (g.Find ("HandAssistanceBtn").GetComponent<tk2dSprite> ().color.r < 1f);

			// Restart quits and starts again on the same prefs file, so the switch's off state is
			// read back from saved data.
			Play (g.Restart ());
			Assert.False (Shown (g, "Directionhand"));
			Assert.True (g.Find ("HandAssistanceBtn").GetComponent<tk2dSprite> ().color.r < 1f);
			g.Do ("click HandAssistanceBtn").Wait (0.5f);
			Assert.True (g.Find ("HandAssistanceBtn").GetComponent<tk2dSprite> ().color.r >= 1f);
			g.Do ("click HandAssistanceBtn");
			// The switch was turned on and then off again, and the saved bool reads false even
			// with a default of true.
			Assert.False (PlayerPrefsX.GetBool ("HAND_ASSISTANCE", true));

			// A new game from the menu (its third start asks for a rating first): day 1 hides the
			// switch and shows the hints anyway.
			g.Do ("click PauseBtn").Wait (1).Do ("click button1").Wait (6).Do ("click button2").Wait (1);
			// restartGameBtn and button1 start a new game, and Level1 enters day 1.
			g.Do ("click restartGameBtn").Wait (1).Do ("click button1").Wait (1).Do ("click Level1").Wait (9);
			Assert.Equal (1, Game.Int ("CURRENT_LEVEL"));
			Assert.False (Shown (g, "HandAssistanceBtn"));
			Assert.True (Shown (g, "Directionhand"));
		}
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void RewardedVideoResumesTheGameAndSavesOneHundredCoins (bool levelComplete)
	{
		// Two auto-serves let the level-complete case finish day 2 without serving; the other case
		// waits 125 seconds, enough for two 60-second patiences to run out and end the game.
		using (Game g = Play (SavedDay (2).Saved ("AUTOSERV_QTY", 2).Start ())) {
			if (levelComplete)
				g.Do ("click helpDesk").Wait (4).Do ("click helpDesk").Wait (9);
			else
				g.Wait (125);
			Assert.Equal (levelComplete ? "levelcomplete_dialog" : "DialogBox_Large", Sprite (Dialog (g, "bg")));
			int coins = Game.Int ("COINS_EARNED");
			string said = Dialog (g, "writtenText").GetComponent<TextMesh> ().text;

			// On either dialog, button2 plays the rewarded video; the dialog text stays the same
			// and 100 coins are added to the saved total.
			g.Do ("click button2").Wait (3);
			Assert.True (g.Logged ("ShowRewardedVideo"));
			Assert.Equal (said, Dialog (g, "writtenText").GetComponent<TextMesh> ().text);
			Assert.Equal (coins + 100, Game.Int ("COINS_EARNED"));
			Assert.Equal (1f, Time.timeScale);
			Assert.True (g.Find ("PauseBtn").GetComponent<tk2dButton> ().enabled);
			// The dialog's log line appears only once, so the video does not open the dialog a
			// second time.
			Assert.Single (g.Log, l => l.Contains (levelComplete ? "Level complete Dialog" : "Game over dialog"));
		}
	}
}
