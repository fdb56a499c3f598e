using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

// Serving customers who pay cash, through to the end of a day, played as a new user does.
public class CashServeTests
{
	// The customer at the counter, by the served count "n/total".
	static string Customer (Game g) { return "Customer" + (int.Parse (Text (g, "CharactersCount").Split ('/') [0]) + 1); }

	static void Type (Game g, string number)
	{
		foreach (char c in number)
			g.Do ("click " + (c == '.' ? "point" : c.ToString ()));
	}

	// From the menu to the gameplay: Continue to the saved day, or Play and then day 1.
	static Game Play (Game g, string button)
	{
		g.Wait (5).Do ("click " + button);
		if (button == "playBtn")
			g.Wait (1).Do ("click Level1");
		for (int i = 0; i < 50 && g.Scene != "GamePlayNew"; i++)
			g.Wait (0.1f);
		return g;
	}

	// Serves the customer at the counter as a player does, reading it all from the scene: each item
	// of the order to the table, its price typed and added, into the bag; the notes handed over
	// counted into the calculator, the drawer opened, each note to its slot; the change and the
	// receipt to the return tray.
	static void Serve (Game g)
	{
		PackItems (g);
		g.Do ("click paymentBtn").Wait (1);
		string[] notes = Notes (g);
		g.Do ("click RecieveCash");
		Type (g, notes.Sum (int.Parse).ToString ());
		g.Do ("click Total", "click drawer").Wait (1);
		foreach (string note in notes)
			g.Do ("drag CashTransaction/" + note + " Col_" + note).Wait (0.2f);
		for (int i = 0; i < 20 && g.Find ("CashTransaction").GetComponentsInChildren<DollarNoteScript> ().Length > 0; i++)
			g.Do ("drag Return Col_Return").Wait (0.2f);
		g.Wait (1.5f).Do ("drag billSlip Col_Return").Wait (3);
	}

	static void PackItems (Game g)
	{
		for (int i = 0; i < 8 && !Shown (g, "paymentBtn"); i++) {
			g.Do ("drag orderItem TableCollider").Wait (2.5f);
			Type (g, Text (g, "price"));
			g.Do ("click add").Wait (0.5f).Do ("drag orderItem " + Customer (g) + "/troley/bag").Wait (1.5f);
		}
	}

	static string[] Notes (Game g)
	{
		return g.Find ("CashTransaction").GetComponentsInChildren<Transform> ().Skip (1).Select (t => t.name).ToArray ();
	}

	[Fact]
	public void DayOneOpensWithItsBannerAndTheFirstCustomerWalksInAsksForAnItemAndWaits ()
	{
		using (Game g = Play (new Game ().Start (), "playBtn")) {
			g.Wait (2.8f);
			GameObject banner = g.Find ("DayDialog");
			Assert.Equal ("day1", Sprite (banner));
			Assert.InRange (banner.transform.position.x, -1f, 1f);
			Assert.Equal (0.61f, g.Find ("Customer1").transform.position.x, 2);
			Assert.True (Shown (g, "Customer1/orderBubble"));
			Assert.Equal (Sprite (g.Find ("orderItem")), Sprite (g.Find ("Customer1/orderBubble/userDemand")));
			MoveHand hand = g.Find ("Directionhand").GetComponent<MoveHand> ();
			Assert.True (hand.GetComponent<Renderer> ().enabled);
			Assert.Same (g.Find ("orderItem"), hand.StartFrom);
			Assert.Same (g.Find ("TableCollider"), hand.EndAt);

			GameObject bar = g.Find ("Customer1/patienceBar");
			Assert.True (bar.GetComponent<Renderer> ().enabled);
			float full = bar.transform.localScale.y;
			g.Wait (6);
			Assert.Equal (full * 0.9f, bar.transform.localScale.y, 2);
			Assert.True (banner.transform.position.x > 5f);
		}
	}

	[Fact]
	public void AnItemOnTheCounterIsPricedOnTheCalculatorPackedInTheBagAndTheNextItemFollows ()
	{
		using (Game g = Play (new Game ().Saved ("CURRENT_LEVEL", 2).Saved ("CCMACHINE_LOCKED", 1).Start (), "continueBtn")) {
			g.Wait (3);
			GameObject item = g.Find ("orderItem");
			Vector3 onRack = item.transform.position;
			// Dropped anywhere but on the table, the item goes back to its rack.
			g.Do ("drag orderItem Customer1").Wait (1);
			Assert.Equal (onRack, item.transform.position);
			Assert.Equal (-6.42f, g.Find ("Calculator").transform.position.x, 2);

			g.Do ("drag orderItem TableCollider").Wait (2.5f);
			Assert.Equal (-1.93f, item.transform.position.x, 2);
			Assert.Equal (-3.55f, g.Find ("Calculator").transform.position.x, 2);
			Assert.Equal (1.157f, Y (g, "EnterPrice"), 2);

			string price = Text (g, "price");
			Type (g, (float.Parse (price) + 1).ToString ());
			g.Do ("click add").Wait (1.2f);
			Assert.Equal (1.157f, Y (g, "EnterCorrectPrice"), 2);
			g.Do ("click Clear");
			Assert.Equal ("0", Text (g, "CalculatorText"));
			Type (g, price);
			g.Do ("click add").Wait (1.2f);
			Assert.Equal (price, Text (g, "CalculatorText"));
			Assert.Equal (-1.37f, Y (g, "EnterCorrectPrice"), 2);

			g.Do ("drag orderItem Customer1/troley/bag").Wait (1.5f);
			Assert.False (item.activeSelf);
			GameObject next = g.Find ("orderItem");
			Assert.NotSame (item, next);
			Assert.Equal (Sprite (next), Sprite (g.Find ("Customer1/orderBubble/userDemand")));
			g.Do ("drag orderItem TableCollider").Wait (2.5f);
			string second = Text (g, "price");
			Type (g, second);
			g.Do ("click add").Wait (0.5f);
			Assert.Equal ((float.Parse (price) + float.Parse (second)).ToString (), Text (g, "CalculatorText"));
		}
	}

	// Seed 79 orders 6 + 1 + 1.90 + 5 on day 11: a bill of 13.90 paid with two tens, 6.10 back.
	[Fact]
	public void CashIsCountedIntoTheDrawerAndTheChangeGivenBackInNotesAndCoins ()
	{
		using (Game g = Play (new Game (79).Saved ("CURRENT_LEVEL", 11).Saved ("CCMACHINE_LOCKED", 1).Start (), "continueBtn")) {
			g.Wait (3);
			PackItems (g);
			Assert.Equal ("13.9", Text (g, "CalculatorText"));
			Assert.Equal ("hand_money", Sprite (g.Find ("paymentBtn")));
			g.Do ("click paymentBtn").Wait (1);
			Assert.Equal (new[] { "10", "10" }, Notes (g));
			Assert.Equal (1.157f, Y (g, "EnterTotal"), 2);

			g.Do ("click RecieveCash");
			Type (g, "30");
			g.Do ("click Total").Wait (1.2f);
			Assert.Equal (1.157f, Y (g, "EnterCorrectPrice"), 2);
			Assert.False (g.Find ("drawer").GetComponent<tk2dButton> ().enabled);
			g.Do ("click RecieveCash");
			Type (g, "20");
			g.Do ("click Total");
			Assert.Equal ("6.1", Text (g, "CalculatorText"));

			// The drawer button sends its private coroutine: the tray slides in, and after its wait
			// the hint hand points from the notes to the tray.
			g.Do ("click drawer").Wait (0.7f);
			Assert.Equal (-1.89f, Y (g, "CashTray"), 2);
			Assert.Same (g.Find ("CashTray"), g.Find ("Directionhand").GetComponent<MoveHand> ().EndAt);
			// A note dropped on another note's slot is not taken.
			g.Do ("drag CashTransaction/10 Col_20").Wait (1);
			Assert.Equal (2, Notes (g).Length);
			g.Do ("drag CashTransaction/10 Col_10", "wait 0.2", "drag CashTransaction/10 Col_10", "wait 0.2");

			// Notes and coins, each with the Drag and collider its DollarNoteScript requires; a coin's
			// collider is cut to 0.6.
			GameObject[] change = g.Find ("CashTransaction").GetComponentsInChildren<DollarNoteScript> ().Select (d => d.gameObject).ToArray ();
			Assert.Equal (new[] { "5N", "1 1", "silver coin" }, change.Select (Sprite));
			Assert.All (change, c => Assert.NotNull (c.GetComponent<Drag> ()));
			Assert.Equal (new Vector3 (0.6f, 0.6f, 0f), change [2].GetComponent<BoxCollider> ().size);
			Assert.Equal (g.Find ("Col_10cents").transform.position, change [2].transform.position);

			// Each given back is laid along the return tray and its Drag destroyed: it reads null.
			Drag[] drags = change.Select (c => c.GetComponent<Drag> ()).ToArray ();
			foreach (GameObject c in change)
				g.Do ("drag Return Col_Return", "wait 0.2");
			Assert.Equal (new[] { 0.8f, 1f, 1.2f }, change.Select (c => (float)System.Math.Round (c.transform.position.x, 2)));
			Assert.All (drags, d => Assert.True (d == null));

			g.Wait (1.5f);
			Assert.Equal (new Vector3 (-1.28f, 0.16f, 0f), g.Find ("billSlip").transform.position);
			g.Do ("drag billSlip Col_Return").Wait (1);
			Assert.Equal ("1/6", Text (g, "CharactersCount"));
		}
	}

	// Patience is 60 s and serving the first customer takes about 30 s on day 6, 20 s on day 2.
	[Theory]
	[InlineData (6, 0, 500, 10)]
	[InlineData (6, 25, 250, 5)]
	[InlineData (2, 30, 500, 10)]
	public void AServedCustomerLeavesWithCoinsByPatienceLeftAndTheNextOneComes (int day, float wait, int coins, int bonus)
	{
		using (Game g = Play (new Game ().Saved ("CURRENT_LEVEL", day).Saved ("CCMACHINE_LOCKED", 1).Start (), "continueBtn")) {
			g.Wait (3 + wait);
			Serve (g);
			g.Wait (1);
			Assert.Equal (coins.ToString (), Text (g, "CoinsCount"));
			Assert.Equal (bonus, g.Find ("LevelManager").GetComponent<LevelManagerScript> ().getCoinsBonus ());
			Assert.Equal (10.52f, g.Find ("Customer1").transform.position.x, 2);
			Assert.StartsWith ("1/", Text (g, "CharactersCount"));
			Assert.Equal (0.61f, g.Find ("Customer2").transform.position.x, 2);
			Assert.True (Shown (g, "Customer2/patienceBar"));
			// The change went with the customer; the register itself stays.
			Assert.Empty (Notes (g));
		}
	}

	[Theory]
	[InlineData ("button4", "GamePlayNew", 2)]
	[InlineData ("button3", "GamePlayNew", 1)]
	[InlineData ("button1", "MainMenu", 2)]
	public void AfterTheDaysLastCustomerTheDayIsCompleteSavedAndNextReplayOrHomeGoOn (string button, string scene, int day)
	{
		using (Game g = Play (new Game ().Saved ("CURRENT_LEVEL", 1).Saved ("CCMACHINE_LOCKED", 1).Saved ("AUTOSERV_QTY", 2).Saved ("RELAX_QTY", 3).Start (), "playBtn")) {
			// One relax used during the day, so the saved count shows the day's save.
			g.Wait (3).Do ("click RelaxFeature");
			Serve (g);
			Serve (g);
			Assert.Equal (0f, g.Find ("GameDialog").transform.position.x);
			Assert.Equal ("1000", Text (g, "coinsEarned"));
			Assert.Equal ("20", Text (g, "coinsBonus"));
			Assert.InRange (int.Parse (Text (g, "coinsTotal")), 10, 990);
			DialogScript dialog = g.Find ("GameDialog").GetComponent<DialogScript> ();
			Assert.False (dialog.button1.activeSelf);
			Assert.Equal (new[] { 2, 1020, 2, 2 }, new[] { "CURRENT_LEVEL", "COINS_EARNED", "AUTOSERV_QTY", "RELAX_QTY" }.Select (Game.Int));

			g.Wait (5);
			Assert.Equal ("1020", Text (g, "coinsTotal"));
			Assert.All (new[] { dialog.button1, dialog.button2, dialog.button3, dialog.button4 }, b => Assert.True (b.activeSelf));
			g.Do ("click " + button).Wait (1);
			Assert.Equal (scene, g.Scene);
			Assert.Equal (day, Game.Int ("CURRENT_LEVEL"));
			if (scene == "GamePlayNew")
				Assert.Equal ("day" + day, Sprite (g.Find ("DayDialog")));
		}
	}

	// Day 39 leads on to day 40, the last, which has no next day; Replay plays the day just done.
	[Theory]
	[InlineData (39, true)]
	[InlineData (40, false)]
	public void TheLastDayOffersReplayButNoNextDay (int day, bool next)
	{
		using (Game g = Play (new Game ().Saved ("CURRENT_LEVEL", day).Saved ("AUTOSERV_QTY", 10).Start (), "continueBtn")) {
			g.Wait (5);
			for (int i = 0; i < 10; i++)
				g.Do ("click helpDesk").Wait (4);
			g.Wait (22);
			DialogScript dialog = g.Find ("GameDialog").GetComponent<DialogScript> ();
			Assert.True (dialog.button3.activeSelf);
			Assert.Equal (next, dialog.button4.activeSelf);
			g.Do ("click button3").Wait (1);
			Assert.Equal (day, Game.Int ("CURRENT_LEVEL"));
			Assert.Equal ("day" + day, Sprite (g.Find ("DayDialog")));
		}
	}
}
