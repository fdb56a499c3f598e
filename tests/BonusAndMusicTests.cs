using System;
using System.Linq;
using Standin;
using UnityEngine;
using Xunit;

// The menu's parts: the daily bonus, the background music and the birds.
public class BonusAndMusicTests
{
	static readonly string[] Boxes = { "RedBox", "PurpleBox", "BlueBox", "GreenBox" };

	static float Popup (Game g) { return g.Find ("MainObjBonusScene").transform.position.x; }

	[Fact]
	public void DailyBonusAfterEightHoursShufflesAndAddsThePickedBoxsCoins ()
	{
		using (Game g = new Game ().Saved ("CURRENT_LEVEL", 4).Saved ("COINS_EARNED", 300)
			.Saved ("PREF_LAST_MINIMIZED", DateTime.Now.AddHours (-8).ToString ()).Start ()) {
			g.Wait (4);
			Assert.Equal (0f, Popup (g));
			float[] slots = Boxes.Select (b => g.Find (b).transform.position.x).ToArray ();
			g.Wait (3);
			for (int i = 0; i < Boxes.Length; i++) {
				Assert.NotEqual (slots [i], g.Find (Boxes [i]).transform.position.x, 2);
				Assert.True (g.Find (Boxes [i]).GetComponent<tk2dButton> ().enabled);
			}

			g.Do ("click RedBox").Wait (1.5f);
			Assert.Equal ("Box_Open_Red", g.Find ("RedBox").GetComponent<tk2dSprite> ().CurrentSprite);
			int won = int.Parse (g.Find ("bonusCoins").GetComponent<TextMesh> ().text);
			Assert.Contains (won, new[] { 100, 200, 500, 1000 });
			Assert.Equal (300 + won, Game.Int ("COINS_EARNED"));

			// Five seconds on the popup leaves, the time is saved and the menu reloads with no bonus.
			g.Wait (8);
			Assert.Equal (2, g.Log.Count (l => l == "[scene] 1 MainMenu"));
			Assert.Equal (100f, Popup (g));
			// The date is saved with the time, so a later day reads as later.
			DateTime saved = DateTime.Parse (PlayerPrefs.GetString ("PREF_LAST_MINIMIZED"), null, System.Globalization.DateTimeStyles.NoCurrentDateDefault);
			Assert.True ((DateTime.Now - saved).TotalMinutes < 1);

			// Back from eight hours in the background, it comes up again.
			g.Do ("pause").Saved ("PREF_LAST_MINIMIZED", DateTime.Now.AddHours (-8).ToString ()).Do ("resume");
			Assert.Equal (0f, Popup (g));
		}
	}

	[Fact]
	public void MusicPlaysOnAcrossScenesWithOneCopy ()
	{
		using (Game g = new Game ().Start ()) {
			g.Wait (5);
			GameObject music = g.Find ("BgSound");
			g.Do ("click playBtn").Wait (1).Do ("click MenuBtn").Wait (1);
			Assert.Equal ("MainMenu", g.Scene);
			Assert.Same (music, Runtime.Live ().Single (o => o.name == "BgSound"));
			Assert.True (music.GetComponent<AudioSource> ().isPlaying);
		}
	}

	[Fact]
	public void BirdsFlyAcrossTheMenuOneAfterAnother ()
	{
		using (Game g = new Game ().Start ()) {
			g.Wait (5);
			GameObject bird = g.Find ("bird(Clone)");
			Vector3 at = bird.transform.position;
			g.Wait (1);
			Assert.NotEqual (at, bird.transform.position);
			g.Wait (11);
			Assert.True (bird == null);
			Assert.Single (Runtime.Live (), o => o.name == "bird(Clone)");
		}
	}
}
