/*
 * Runs each unused library component outside any scene, driving it with the Standin Runtime's
 * simulated frames and clock, then checking the transforms, colours, messages or log lines it
 * produces. The constructor points Runtime at a temporary prefs file and this test's log list
 * before resetting it. Dispose resets it again, restores console logging and deletes the file.
 * Make builds the objects, and a Receiver stands in for any message target. Sample and Jump turn
 * per-frame readings into lists, so assertions can check their extremes and their largest
 * single-frame step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Standin;
using UnityEngine;
using Xunit;

// The library components: scripts that no scene of this game uses. Each is set up on an object of
// its own, with its fields set as a scene would set them, and run for some frames.
public class LibraryComponentTests : IDisposable
{
	// Stands where a scene would put the object that a component sends its messages to.
	class Receiver : MonoBehaviour
	{
		/// <summary>
		/// Message names in arrival order; tests compare the whole list against the expected
		/// sequence.
		/// </summary>
		public readonly List<string> Got = new List<string> ();
		/// <summary>
		/// Optional hook run as each message arrives, letting a test read other state at that
		/// moment rather than after the frame ends.
		/// </summary>
		public Action<string> On;
		/// <summary>
		/// Records first, then calls the hook, so a hook already sees m in Got.
		/// </summary>
		void Note (string m) { Got.Add (m); On?.Invoke (m); }
		/// <summary>
		/// The argument is appended to the name, so a test can tell which firing it saw, e.g.
		/// "timerFinished 1".
		/// </summary>
		void timerFinished (int n) { Note ("timerFinished " + n); }
		void Pressed () { Note ("Pressed"); }
		void Released () { Note ("Released"); }
	}

	/// <summary>
	/// Every line Runtime logs during the test; a test that expects no errors asserts this stays
	/// empty.
	/// </summary>
	readonly List<string> log = new List<string> ();
	/// <summary>
	/// The GUID gives each instance its own file. xUnit builds a new instance for every test, so no
	/// two tests share saved preferences.
	/// </summary>
	readonly string prefs = Path.Combine (Path.GetTempPath (), "supermarket-lib-" + Guid.NewGuid () + ".txt");

	public LibraryComponentTests ()
	{
		// Both hooks are assigned before Reset, so the reset runtime already has this test's file
		// and log in place.
		Runtime.PrefsFile = prefs;
		Runtime.Log = log.Add;
		Runtime.Reset ();
	}

	public void Dispose ()
	{
		// Dispose undoes the constructor in reverse. File.Delete does not throw when the file was
		// never written.
		Runtime.Reset ();
		Runtime.Log = Console.WriteLine;
		Runtime.PrefsFile = null;
		File.Delete (prefs);
	}

	/// <summary>
	/// Places a new GameObject at (x, y, 0) and returns the added component, through which tests
	/// reach its gameObject and transform.
	/// </summary>
	static T Make<T> (string name, float x = 0f, float y = 0f) where T : Component
	{
		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (x, y, 0f);
		return go.AddComponent<T> ();
	}

	static Receiver MakeReceiver () { return Make<Receiver> ("receiver"); }

	// Angle about z in (-180, 180].
	static float Z (Component c) { float z = c.transform.eulerAngles.z; return z > 180f ? z - 360f : z; }

	// The values of f after each frame for that many seconds.
	static List<T> Sample<T> (float seconds, Func<T> f)
	{
		List<T> all = new List<T> ();
		// The frame count is the seconds divided by the fixed step, rounded. With a 0.02 s step,
		// Sample(1f, …) steps 50 frames. Values are read after each step, so the starting state is
		// never in the list.
		for (int i = 0; i < Mathf.RoundToInt (seconds / Runtime.FixedStep); i++) {
			Runtime.Step ();
			all.Add (f ());
		}
		return all;
	}

	// The largest change from one frame to the next.
	static float Jump (List<float> v) { return v.Zip (v.Skip (1), (a, b) => Math.Abs (a - b)).Max (); }

	// ---- timers, buttons and messages ----

	[Fact]
	public void BGTimerCountsToItsMaximumThenSendsTimerFinished ()
	{
		Receiver r = MakeReceiver ();
		BGTimer timer = Make<BGTimer> ("timer");
		// A three-second maximum: nothing arrives by 2.8 s, and exactly one message has arrived by
		// 3.2 s.
		timer.setMaxTime (3);
		timer.startTimer (r.gameObject);
		Runtime.Advance (2.8f);
		Assert.Empty (r.Got);
		Runtime.Advance (0.4f);
		Assert.Equal (new [] { "timerFinished 1" }, r.Got);
		// Three more seconds add no second message, so the timer fires once rather than repeating.
		Runtime.Advance (3f);
		Assert.Single (r.Got);
	}

	[Theory]
	[InlineData ("ShowerTool", "showerBtn")]
	[InlineData ("DustRemoverTool", "DustRemoverBtnObject")]
	[InlineData ("shinerTool", "shinerBtnObject")]
	public void ButtonToolToggleHidesTheToolsButtonAndShowsTheTool (string toolName, string buttonName)
	{
		tk2dSprite button = Make<tk2dSprite> (buttonName);
		tk2dSprite tool = Make<tk2dSprite> (toolName);
		// The tool starts hidden, so the later assertion shows that ButtonToolToggle turned it on.
		tool.GetComponent<Renderer> ().enabled = false;
		tool.gameObject.AddComponent<ButtonToolToggle> ();
		// A single frame is enough for the toggle to take effect.
		Runtime.Step ();
		Assert.False (button.GetComponent<Renderer> ().enabled);
		Assert.True (tool.GetComponent<Renderer> ().enabled);
	}

	[Fact]
	public void SSButtonRaisesTouchDownClickEventOnAClickInsideIt ()
	{
		GameObject elsewhere = new GameObject ("elsewhere");
		// The other object sits at (1.5, 2) and the button at (-1, -2). A click there leaves the
		// count at 0, and a click on the button raises the event exactly once.
		elsewhere.transform.position = new Vector3 (1.5f, 2f, 0f);
		SSButton button = Make<tk2dSprite> ("ssButton", -1f, -2f).gameObject.AddComponent<SSButton> ();
		int clicks = 0;
		button.TouchDown_Click_Event += () => clicks++;
		Runtime.Click (elsewhere);
		Assert.Equal (0, clicks);
		Runtime.Click (button.gameObject);
		Assert.Equal (1, clicks);
	}

	[Fact]
	public void DialogButtonGreysWhilePressedAndSendsItsDownAndUpMessages ()
	{
		Receiver r = MakeReceiver ();
		SpriteRenderer look = Make<SpriteRenderer> ("dialogButton");
		DialogButton button = look.gameObject.AddComponent<DialogButton> ();
		button.TargetObject = r.gameObject;
		button.onButtonDown = "Pressed";
		button.onButtonUp = "Released";
		List<Color> seen = new List<Color> ();
		// Captures the sprite's colour at each message, so seen[0] is the colour while "Pressed"
		// is handled.
		r.On = m => seen.Add (look.color);
		Runtime.Step ();
		Runtime.Click (button.gameObject);
		Assert.Equal (new [] { "Pressed", "Released" }, r.Got);
		// While held down, the button shows a 0.75 grey.
		Assert.Equal (new Color (0.75f, 0.75f, 0.75f), seen [0]);
		// After release the colour is back to white.
		Assert.Equal (Color.white, look.color);
	}

	[Fact]
	public void DemoScriptDrawsItsTextAreaEachFrameWithoutError ()
	{
		// Given a skin to draw with; an empty log after half a second means no frame logged an
		// error.
		Make<DemoScript> ("demo").guiSkin = new GUISkin ();
		Runtime.Advance (0.5f);
		Assert.Empty (log);
	}

	// ---- effects: rotation and scale tweens ----

	[Fact]
	public void ButtonEffectTiltsFiveDegreesThenRocksToMinusThreeAndBack ()
	{
		ButtonEffect b = Make<ButtonEffect> ("button");
		// One second of z angles. The range bounds allow for frames landing just short of the 5°
		// and -3° extremes.
		List<float> z = Sample (1f, () => Z (b));
		Assert.InRange (z.Min (), -3.01f, -2.5f);
		Assert.InRange (z.Max (), 4.5f, 5.01f);
		// A largest step under 2° means no frame snaps between poses.
		Assert.True (Jump (z) < 2f, "rocks back smoothly");
	}

	[Fact]
	public void CoinsMovingeffectRocksAndPulsesTheCoin ()
	{
		CoinsMovingeffect c = Make<CoinsMovingeffect> ("coin");
		List<float> z = Sample (1.4f, () => Z (c));
		Assert.InRange (z.Min (), -3.01f, -2.5f);
		Assert.InRange (z.Max (), 9.5f, 10.01f);
		// The scale pulses evenly in x and y (else NaN).
		List<float> s = Sample (1.4f, () => c.transform.localScale).Select (v => v.x == v.y ? v.x : float.NaN).ToList ();
		// The pulse peaks at about 1.24 and falls back to about 1.
		Assert.InRange (s.Max (), 1.23f, 1.25f);
		Assert.InRange (s.Min (), 1f, 1.02f);
		Assert.True (Jump (z) < 2f && Jump (s) < 0.02f, "rocks and pulses back smoothly");
	}

	[Fact]
	public void ZoomInOutEffectScriptSquashesOneWayThenTheOther ()
	{
		ZoomInOutEffectScript z = Make<ZoomInOutEffectScript> ("zoom");
		// With x 0.1 and y 0.2, the wide shape is (1 + 0.1, 1 − 0.2) = (1.1, 0.8) and the tall one
		// is (0.9, 1.2).
		z.x = 0.1f;
		z.y = 0.2f;
		z.time = 0.5f;
		// Each half-cycle ends at its squashed shape; the cycle then starts again.
		List<Vector2> seen = Sample (2f, () => (Vector2)z.transform.localScale);
		int wide = seen.FindIndex (v => Vector2.Distance (v, new Vector2 (1.1f, 0.8f)) < 0.005f);
		// FindIndex returns -1 on a miss; Math.Max keeps the next start index valid, and the final
		// assertion still fails on any -1.
		int tall = seen.FindIndex (Math.Max (wide, 0), v => Vector2.Distance (v, new Vector2 (0.9f, 1.2f)) < 0.005f);
		int again = seen.FindIndex (Math.Max (tall, 0), v => Vector2.Distance (v, new Vector2 (1.1f, 0.8f)) < 0.005f);
		Assert.True (wide >= 0 && tall > wide && again > tall, wide + " " + tall + " " + again);
	}

	[Fact]
	public void ScaleEffectScriptPingPongsTheChosenAxis ()
	{
		ScaleEffectScript s = Make<ScaleEffectScript> ("pulse");
		s.axis = "x";
		s.scaleVal = 1.2f;
		Runtime.Advance (2f);
		// After two seconds x is at 1.2 to two places, while y is untouched at exactly 1.
		Assert.Equal (1.2f, s.transform.localScale.x, 2);
		Assert.Equal (1f, s.transform.localScale.y);
		Runtime.Advance (2f);
		// Two seconds later x is back at 1.
		Assert.Equal (1f, s.transform.localScale.x, 2);
	}

	[Fact]
	public void RotationEffectScriptSwingsToThePlusAndMinusAngleInTurn ()
	{
		RotationEffectScript r = Make<RotationEffectScript> ("swing");
		r.rotationAxis = "z";
		r.rotationValue = 30;
		foreach (float want in new [] { 30f, -30f, 30f }) {
			Runtime.Advance (1f);
			// Each second ends at the opposite extreme, +30, -30, +30, checked to one decimal
			// place.
			Assert.Equal (want, Z (r), 1);
		}
	}

	// ---- spinners ----

	[Fact]
	public void RotationSpinsAtItsSpeedAfterItsDelay ()
	{
		Rotation r = Make<Rotation> ("spinner");
		foreach (var f in new [] { Tuple.Create ("speed", (object)90f), Tuple.Create ("delay", (object)1f) })
			typeof (Rotation).GetField (f.Item1, BindingFlags.NonPublic | BindingFlags.Instance).SetValue (r, f.Item2);
		Runtime.Advance (1f);
		// No turning during the one-second delay.
		Assert.Equal (0f, Z (r));
		Runtime.Advance (1f);
		// The next second gives about 90° at 90°/s; the lower bound allows for frame rounding at
		// the start.
		Assert.InRange (Z (r), 86f, 90.5f);

		// Already turned, it still spins about its own axis: that axis keeps pointing the same way.
		r.transform.localRotation = Quaternion.Euler (0f, 90f, 0f);
		Runtime.Advance (1f);
		// After the 90° yaw, local forward points along world +x. Spinning about that local axis
		// leaves forward unchanged, so x stays about 1.
		Assert.Equal (1f, r.transform.forward.x, 2);
	}

	[Fact]
	public void CFX2_AutoRotateTurnsBySpeedDegreesEachSecond ()
	{
		CFX2_AutoRotate r = Make<CFX2_AutoRotate> ("auto");
		r.speed = new Vector3 (0f, 0f, 45f);
		Runtime.Advance (2f);
		// 45°/s for two seconds gives 90°, compared to whole degrees.
		Assert.Equal (90f, Z (r), 0);
	}

	[Fact]
	public void CFX_Demo_RotateCameraOrbitsItsCentreAboutWorldUp ()
	{
		CFX_Demo_RotateCamera cam = Make<CFX_Demo_RotateCamera> ("orbit");
		// Ten units out from the centre at the origin.
		cam.transform.position = new Vector3 (0f, 0f, -10f);
		cam.rotationCenter = new GameObject ("centre").transform;
		Runtime.Advance (3f);
		// Three seconds bring it a quarter turn round to (-10, 0, 0), still ten units out and
		// facing the centre along +x.
		Assert.True (Vector3.Distance (new Vector3 (-10f, 0f, 0f), cam.transform.position) < 0.2f, "at " + cam.transform.position);
		Assert.True (Vector3.Distance (Vector3.right, cam.transform.forward) < 0.02f, "facing " + cam.transform.forward);
	}

	// ---- particle helpers ----

	[Fact]
	public void CFX_AutoDestructShurikenRemovesItsObjectOnceItAndItsChildrenAreDone ()
	{
		CFX_AutoDestructShuriken destroyed = Make<CFX_AutoDestructShuriken> ("burst");
		CFX_AutoDestructShuriken deactivated = Make<CFX_AutoDestructShuriken> ("reused");
		deactivated.OnlyDeactivate = true;
		// The trail is a child of the destroyed effect and lasts 2 s, against 1 s for the other
		// two systems.
		ParticleSystem trail = Make<ParticleSystem> ("trail");
		trail.transform.parent = destroyed.transform;
		foreach (ParticleSystem ps in new [] { destroyed.GetComponent<ParticleSystem> (), deactivated.GetComponent<ParticleSystem> (), trail }) {
			ps.loop = false;
			ps.duration = ps == trail ? 2f : 1f;
		}
		// The GameObject is held separately so it can still be checked once deactivated.
		GameObject kept = deactivated.gameObject;
		Runtime.Advance (0.9f);
		Assert.True (kept.activeSelf);
		Runtime.Advance (0.8f);
		// By 1.7 s the reused effect is inactive, but Unity's bool conversion shows it still
		// exists.
		Assert.True (kept && !kept.activeSelf);
		// The parent's own 1 s is over, yet it survives because its child is still playing.
		Assert.True (destroyed.gameObject, "destroyed while its child still plays");
		Runtime.Advance (1f);
		// By 2.7 s both are gone; Unity's overloaded == reports destroyed objects as null.
		Assert.True (destroyed == null && trail == null);
	}

	[Fact]
	public void CFX_AutoDestructShurikenGivesAnEffectMadeOrActivatedLaterItsDuration ()
	{
		// Nine seconds pass first, so these effects start late on the runtime clock.
		Runtime.Advance (9f);
		CFX_AutoDestructShuriken spawned = Make<CFX_AutoDestructShuriken> ("hit");
		CFX_AutoDestructShuriken reused = Make<CFX_AutoDestructShuriken> ("reused");
		reused.OnlyDeactivate = true;
		spawned.GetComponent<ParticleSystem> ().loop = reused.GetComponent<ParticleSystem> ().loop = false;
		GameObject kept = reused.gameObject;
		Runtime.Advance (0.9f);
		// At 0.9 s both effects are still alive.
		Assert.True (spawned.gameObject && kept.activeSelf);
		Runtime.Advance (0.8f);
		// By 1.7 s the spawned effect is destroyed and the reused one is deactivated.
		Assert.True (spawned == null && !kept.activeSelf);
		Runtime.Advance (3f);
		// Reactivating after three idle seconds must give a fresh full duration: still active at
		// 0.9 s, inactive by 1.7 s.
		kept.SetActive (true);
		Runtime.Advance (0.9f);
		Assert.True (kept.activeSelf);
		Runtime.Advance (0.8f);
		Assert.False (kept.activeSelf);
	}

	[Fact]
	public void CFX_ShurikenThreadFixStopsEmissionThenRestartsEverySystemNextFrame ()
	{
		ParticleSystem parent = Make<ParticleSystem> ("effect");
		ParticleSystem child = Make<ParticleSystem> ("sparks");
		child.transform.parent = parent.transform;
		// The child starts stopped, so the later IsAlive check shows the component restarted it.
		child.Stop ();
		parent.gameObject.AddComponent<CFX_ShurikenThreadFix> ();
		// Adding the component turns emission off on both systems at once, before any frame runs.
		Assert.False (parent.enableEmission || child.enableEmission);
		Runtime.Step ();
		// After one frame both emit again and the stopped child is playing.
		Assert.True (parent.enableEmission && child.enableEmission && child.IsAlive ());
	}

	// ---- Utils ----

	[Fact]
	public void UtilsScalesDesignPixelsToTheScreenAndColoursSpritesFromItsTable ()
	{
		// Design pixels 120 and 200 map to a quarter of the screen's width and height.
		Assert.Equal (Screen.width / 4f, Utils.getX (120f), 3);
		Assert.Equal (Screen.height / 4f, Utils.getY (200f), 3);
		Assert.Equal (Screen.width / 4f, Utils.percX (120f), 3);
		Assert.Equal (Screen.height / 4f, Utils.percY (200f), 3);
		tk2dSprite sprite = Make<tk2dSprite> ("fruit");
		// Renders the sprite colour as rounded 0–255 channel values, e.g. "238,150,37".
		Func<string> rgb = () => string.Join (",", new [] { sprite.color.r, sprite.color.g, sprite.color.b }.Select (v => Mathf.RoundToInt (v * 255f)));
		Utils.setSpriteColor (sprite, 0);
		Assert.Equal ("238,150,37", rgb ());
		Utils.setSpriteColor (sprite, 14);
		Assert.Equal ("140,48,53", rgb ());
		Utils.setSpriteColor (sprite, 15);
		// Index 15 gives the same colour as index 14.
		Assert.Equal ("140,48,53", rgb ());
	}
}
