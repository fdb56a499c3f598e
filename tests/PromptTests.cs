using System;
using System.IO;
using System.Linq;
using Standin;
using UnityEngine;
using Xunit;

// The gameplay scene's prompts and screenshot: the rating and exit prompts, the
// rewarded-video prompt, the screenshot button and the Android bridge behind them.
public class PromptTests
{
	static Game Gameplay (Game g) { return g.Wait (5).Do ("click continueBtn").Wait (3); }

	static float X (Game g, string prompt) { return g.Find (prompt).transform.position.x; }

	[Fact]
	public void RatingPromptSlidesInOnTheFifthStartOfTheGameplay ()
	{
		using (Game g = Gameplay (new Game ().Saved ("CURRENT_LEVEL", 5).Start ())) {
			for (int start = 1; start < 5; start++) {
				Assert.Equal (500f, X (g, "RatingDialog"));
				g.Do ("click PauseBtn").Wait (1).Do ("click button3").Wait (3);
			}
			Assert.Equal (0f, X (g, "RatingDialog"), 2);
		}
	}

	[Theory]
	[InlineData ("emailBtn", "[OpenURL] mailto:support@example.com?subject=Feeback&body=", false, null)]
	[InlineData ("rateUsBtn", "[OpenURL] https://example.com/rate-us", true, null)]
	[InlineData ("rateUsBtn", "[OpenURL] https://example.com/forced", true, "https://example.com/forced")]
	[InlineData ("laterBtn", null, false, null)]
	public void RatingPromptButtonsPutItAwayAndOpenWhatTheySay (string button, string opened, bool dated, string forced)
	{
		using (Game g = Gameplay (new Game ().Saved ("CURRENT_LEVEL", 5).Saved ("RatingDialog", 4).Start ())) {
			Rating rating = g.Find ("RatingDialog").GetComponent<Rating> ();
			rating.forceFullyOpenUrl = forced != null;
			rating.ForceFullUrl = forced ?? rating.ForceFullUrl;
			g.Do ("click " + button).Wait (1);
			Assert.Equal (500f, X (g, "RatingDialog"));
			Assert.Equal (0, Game.Int ("RatingDialog"));
			Assert.Equal (opened == null ? new string[0] : new[] { opened }, g.Log.Where (l => l.StartsWith ("[OpenURL]")));
			Assert.Equal (dated, PlayerPrefs.HasKey ("RatingDate") && (DateTime.Now - DateTime.Parse (PlayerPrefs.GetString ("RatingDate"))).TotalMinutes < 1);
		}
	}

	[Fact]
	public void BackKeyBringsTheExitPromptOnlyWithNoRatingUpAndYesQuits ()
	{
		using (Game g = Gameplay (new Game ().Saved ("CURRENT_LEVEL", 5).Saved ("RatingDialog", 4).Start ())) {
			g.Do ("key Escape").Wait (1.5f);
			Assert.Equal (500f, X (g, "ExitDialog"));
			g.Do ("click laterBtn").Wait (1).Do ("key Escape").Wait (1.5f);
			Assert.Equal (0f, X (g, "ExitDialog"), 2);
			g.Do ("click noBtn").Wait (1);
			Assert.Equal (500f, X (g, "ExitDialog"));
			Assert.False (g.Logged ("[Quit]"));
			g.Do ("key Escape").Wait (1.5f).Do ("click yesBtn");
			Assert.True (g.Logged ("[Quit]"));
		}
	}

	// Stands where the scene puts the level manager, which a finished video resumes.
	class Target : MonoBehaviour
	{
		public int resumed;
		void resumeAfterRewardedAd () { resumed++; }
	}

	static GameObject PromptButton (GameObject prompt, string name, float x, string onButtonUp)
	{
		GameObject go = SceneKit.Obj (name, x, -1f, prompt);
		go.AddComponent<SpriteRenderer> ();
		DialogButton button = go.AddComponent<DialogButton> ();
		button.TargetObject = prompt;
		button.onButtonDown = string.Empty;
		button.onButtonUp = onButtonUp;
		return go;
	}

	// Nothing in the scene brings this prompt on screen, so it is set up on its own, already shown.
	[Fact]
	public void RewardedVideoPromptWatchResumesItsTargetOnceAndSkipPutsItAway ()
	{
		using (Game g = new Game ()) {
			Runtime.Reset ();
			GameObject prompt = SceneKit.Obj ("RewardedVideoDialog", 0f, 0f);
			SceneKit.Text ("text", "Watch a video for 100 coins", 0f, 0.5f, SceneKit.Obj ("bg", 0f, 0f, prompt));
			RewardedVideo video = prompt.AddComponent<RewardedVideo> ();
			Target target = SceneKit.Obj ("LevelManager", 0f, 0f).AddComponent<Target> ();
			video.TargetObject = target.gameObject;
			video.onVideoCompeletedMessage = "resumeAfterRewardedAd";
			GameObject watch = PromptButton (prompt, "watchBtn", -0.8f, "onWatchVideoPressed");
			GameObject skip = PromptButton (prompt, "skipBtn", 0.8f, "onSkipButtonPressed");
			Runtime.Step ();

			Runtime.Click (watch);
			Assert.True (g.Logged ("ShowRewardedVideo(5)"));
			Assert.Equal (1, target.resumed);
			Runtime.Click (skip);
			Assert.Equal (new Vector3 (500f, 500f, 0f), prompt.transform.position);
		}
	}

	// The app's data folder, a new one for the test (SUPERMARKET_DATA), removed afterwards with the
	// image named after the product, which the game writes beside it.
	static void InDataFolder (Action<string, string> test)
	{
		string data = Path.Combine (Path.GetTempPath (), "supermarket-shots-" + Guid.NewGuid ());
		string named = data + ConsoliAds.Instance.productName + ".png";
		string before = Environment.GetEnvironmentVariable ("SUPERMARKET_DATA");
		Environment.SetEnvironmentVariable ("SUPERMARKET_DATA", data);
		try {
			test (data, named);
		} finally {
			Environment.SetEnvironmentVariable ("SUPERMARKET_DATA", before);
			if (Directory.Exists (data))
				Directory.Delete (data, true);
			File.Delete (named);
		}
	}

	[Fact]
	public void ScreenshotHidesTheButtonSavesTheScreenAndTheCallBackShowsItAgain ()
	{
		InDataFolder ((data, named) => {
			using (Game g = Gameplay (new Game ().Saved ("CURRENT_LEVEL", 5).Start ())) {
				GameObject button = g.Find ("ScreenshotBtn");
				// Taken under the pause dialog: the call-back comes whatever the time scale.
				g.Do ("click PauseBtn").Wait (1).Do ("click ScreenshotBtn");
				Assert.False (button.activeSelf);
				Assert.True (g.Logged ("[Android] com.dravetix.AdsClass1.showToast(Image saved successfully !)"));
				Assert.True (g.Logged ("[Android] com.dravetix.AdsClass1.showProgressDialog(FinalSceneObject)"));
				Assert.Single (Directory.GetFiles (data, "Screenshot_*.png"));
				Assert.True (File.Exists (named));

				g.Wait (2);
				Assert.True (g.Logged ("[Android] com.dravetix.AdsClass1.savePhoto(" + named + ")"));
				Assert.True (button.activeSelf);
			}
		});
	}

	// Nothing in the game calls it; it is called as the game would, after a screenshot has left the
	// bridge on the second Java class.
	[Fact]
	public void CheckInstalledAppAsksTheFirstJavaClass ()
	{
		InDataFolder ((data, named) => {
			using (Game g = Gameplay (new Game ().Saved ("CURRENT_LEVEL", 5).Start ())) {
				g.Do ("click ScreenshotBtn").Wait (2);
				AdsHandler.Instance.CheckInstalledApp ("com.example.other");
				Assert.Equal ("[Android] com.plum.androidlib.AdsClass.CheckInstalledApp(com.example.other)", g.Log.Last ());
			}
		});
	}
}
