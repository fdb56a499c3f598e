/*
 * Plays the game from its start as a new user does, using the Game harness to seed saved values
 * with Saved, send click and key commands with Do, and let time pass with Wait. Each test waits
 * out five seconds of start-up before its first command. It then checks the current scene, saved
 * integers, logged lines, which menu buttons are enabled, and which level buttons can be pressed.
 * Each Game is disposed by its using block.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The main menu and the level select, played from the splash as a new user does.
public class MenuTests
{
	/// <summary>
	/// Menu buttons are disabled while a dialog is up, so this shows whether the menu responds.
	/// </summary>
	static bool Enabled (Game g, string button) { return g.Find (button).GetComponent<tk2dButton> ().enabled; }

	/// <summary>
	/// The dialog's message text, checked by substring.
	/// </summary>
	static string Said (Game g) { return g.Find ("writtenText").GetComponent<TextMesh> ().text; }

	static int[] OpenDays (Game g)
	{
		// Range(1, 40) covers Level1 to Level40 inclusive; the days come back in ascending order.
		return Enumerable.Range (1, 40).Where (d => g.Find ("Level" + d).GetComponent<Button> ().interactable).ToArray ();
	}

	[Fact]
	public void PlayOpensDayOneOnAFreshInstallAndSlidesTheMenuAwayOnTheNextStart ()
	{
		using (Game g = new Game ().Start ()) {
			g.Wait (5).Do ("click playBtn").Wait (1);
			// No time is saved yet: the bonus script reads it as now, with no error.
			Assert.False (g.Logged ("FormatException"));
			Assert.Equal ("LevelSelect", g.Scene);
			Assert.Equal (new[] { 1 }, OpenDays (g));

			// On the second start the menu first slides away: after 0.8 s the boy is left of -3
			// and the play button is hidden.
			g.Restart ().Wait (5).Do ("click playBtn").Wait (0.8f);
			Assert.Equal ("MainMenu", g.Scene);
			Assert.True (g.Find ("boy").transform.position.x < -3f);
			Assert.False (g.Find ("playBtn").GetComponent<Renderer> ().enabled);
			g.Wait (0.5f);
			Assert.Equal ("LevelSelect", g.Scene);
		}
	}

	[Theory]
	[InlineData ("continueBtn", "GamePlayNew")]
	[InlineData ("storeBtn", "NewStoreScene")]
	public void ContinueAndStoreLeaveTheMenuOnTheSavedDay (string button, string scene)
	{
		using (Game g = new Game ().Saved ("CURRENT_LEVEL", 5).Start ()) {
			g.Wait (5).Do ("click " + button).Wait (1);
			Assert.Equal (scene, g.Scene);
			// Leaving the menu keeps the saved day at 5.
			Assert.Equal (5, Game.Int ("CURRENT_LEVEL"));
		}
	}

	[Fact]
	public void RestartDialogNoKeepsTheGameAndYesStartsAgainFromDayOne ()
	{
		using (Game g = new Game ().Saved ("CURRENT_LEVEL", 7).Saved ("COINS_EARNED", 900).Start ()) {
			g.Wait (5).Do ("click restartGameBtn").Wait (1);
			Assert.Contains ("DAY 1", Said (g));
			Assert.False (Enabled (g, "restartGameBtn"));
			// button3 answers No: the dialog moves off to x = -11, the buttons re-enable and the
			// saved day stays 7.
			g.Do ("click button3").Wait (1);
			Assert.True (Enabled (g, "restartGameBtn"));
			Assert.Equal (-11f, g.Find ("GameDialog").transform.position.x);
			Assert.Equal (7, Game.Int ("CURRENT_LEVEL"));

			// button1 answers Yes: only day 1 is open and the coins drop to 0.
			g.Do ("click restartGameBtn").Wait (1).Do ("click button1").Wait (1);
			Assert.Equal ("LevelSelect", g.Scene);
			Assert.Equal (new[] { 1 }, OpenDays (g));
			Assert.Equal (0, Game.Int ("COINS_EARNED"));
		}
	}

	[Theory]
	[InlineData ("key Escape")]
	[InlineData ("click exitBtn")]
	public void ExitDialogNoGivesTheMenuBackAndYesQuits (string open)
	{
		using (Game g = new Game ().Start ()) {
			// Escape and exitBtn open the same exit dialog.
			g.Wait (5).Do (open).Wait (1);
			Assert.Contains ("Exit?", Said (g));
			Assert.False (Enabled (g, "playBtn"));
			g.Do ("click button3").Wait (1);
			Assert.True (Enabled (g, "playBtn"));
			Assert.False (g.Logged ("[Quit]"));
			g.Do (open).Wait (1).Do ("click button1");
			Assert.True (g.Logged ("[Quit]"));
		}
	}

	[Theory]
	[InlineData ("removeAdsBtn", "BuyItem(remove_ads)")]
	[InlineData ("moreFun", "[OpenURL] https://example.com/more-fun")]
	[InlineData ("rateUsBtn", "[OpenURL] https://example.com/rate-us")]
	public void RemoveAdsIsNotGrantedUnpaidAndTheLinksOpen (string button, string logged)
	{
		using (Game g = new Game ().Start ()) {
			g.Wait (5).Do ("click " + button).Wait (1);
			Assert.True (g.Logged (logged));
			// Without a completed purchase, REMOVEADS_LOCKED stays true.
			Assert.True (PlayerPrefsX.GetBool ("REMOVEADS_LOCKED"));
		}
	}

	[Theory]
	[InlineData ("button1", 1, true)]
	[InlineData ("button2", 2, false)]
	[InlineData ("button3", 3, false)]
	public void RateUsDialogOnTheThirdStartRecordsTheAnswer (string button, int answer, bool opensLink)
	{
		// A saved count of 2 makes this the third start, which brings up the rating dialog at x =
		// 0.
		using (Game g = new Game ().Saved ("NO_OF_TIMES_PLAYED", 2).Start ()) {
			g.Wait (6);
			Assert.Equal (0f, g.Find ("GameDialog").transform.position.x);
			Assert.Contains ("rating", Said (g));
			Assert.False (Enabled (g, "playBtn"));
			g.Do ("click " + button).Wait (1);
			// Each button stores its own number from 1 to 3; only button1 opens the rating link.
			Assert.Equal (answer, Game.Int ("RATING_RESPONSE"));
			Assert.Equal (opensLink, g.Logged ("[OpenURL] https://example.com/rate-us"));
			Assert.True (Enabled (g, "playBtn"));
		}
	}

	[Fact]
	public void LevelSelectPlaysOnlyTheDaysUpToTheSavedOne ()
	{
		using (Game g = new Game ().Saved ("CURRENT_LEVEL", 5).Start ()) {
			g.Wait (5).Do ("click playBtn").Wait (1);
			Assert.Equal (new[] { 1, 2, 3, 4, 5 }, OpenDays (g));
			g.Do ("click Level6").Wait (1);
			// Day 6 is locked, so clicking it brings no loading screen.
			Assert.Null (g.Find ("LoadingScreen"));

			g.Do ("click Level3");
			// The fill bar is looked up right after the click, while the loading screen exists.
			Image bar = g.Find ("LoadingScreen/FillBar").GetComponent<Image> ();
			g.Wait (3.5f);
			Assert.Equal ("GamePlayNew", g.Scene);
			Assert.Equal (1f, bar.fillAmount);
			Assert.Equal (3, Game.Int ("CURRENT_LEVEL"));

			// Replaying day 3 locks none of the days open before.
			g.Restart ().Wait (5).Do ("click playBtn").Wait (1.5f);
			Assert.Equal (new[] { 1, 2, 3, 4, 5 }, OpenDays (g));
		}
	}

	[Theory]
	[InlineData ("click BackBtn", "MainMenu")]
	[InlineData ("click MenuBtn", "MainMenu")]
	[InlineData ("key Escape", "MainMenu")]
	[InlineData ("click StoreBtn", "NewStoreScene")]
	[InlineData ("click QuitBtn", "quit")]
	public void LevelSelectButtonsGoWhereTheySay (string command, string scene)
	{
		using (Game g = new Game ().Start ()) {
			g.Wait (5).Do ("click playBtn").Wait (1).Do (command).Wait (1);
			// A logged quit maps to "quit", so one assertion covers both the scene changes and
			// quitting.
			Assert.Equal (scene, g.Logged ("[Quit]") ? "quit" : g.Scene);
		}
	}
}
