// Stand-in for the phone's touch screen (part of the player stand-in): turns typed commands into
// pointer presses, drags, keys, app pauses and waits on the running game, and lists what is shown.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Standin;
using UnityEngine;

public class CommandRunner
{
	readonly Action<string> output;

	public CommandRunner (Action<string> output) { this.output = output; }

	public const string Help = "commands: click NAME | drag NAME TARGET | key Escape | wait SECONDS | pause | resume | show | quit";

	public void Begin ()
	{
		BuildList.Register ();
		Runtime.Start ();
	}

	// Runs one command; false when the game has quit.
	public bool Run (string line)
	{
		line = line.Trim ();
		if (line.Length == 0 || line.StartsWith ("#"))
			return !Runtime.QuitRequested;
		int space = line.IndexOf (' ');
		string verb = (space < 0 ? line : line.Substring (0, space)).ToLowerInvariant ();
		string rest = space < 0 ? "" : line.Substring (space + 1).Trim ();
		switch (verb) {
		case "click":
			GameObject go = Resolve (rest);
			if (go != null)
				Runtime.Click (go);
			break;
		case "drag":
			GameObject item, target;
			if (ResolvePair (rest, out item, out target))
				Runtime.Drag (item, target.transform.position);
			break;
		case "key":
			KeyCode k;
			if (Enum.TryParse (rest, true, out k))
				Runtime.PressKey (k);
			else
				output ("no key " + rest);
			break;
		case "wait":
			float s;
			if (float.TryParse (rest, NumberStyles.Float, CultureInfo.InvariantCulture, out s))
				Runtime.Advance (s);
			else
				output ("wait takes seconds, e.g. wait 2");
			break;
		case "pause":
			Runtime.Pause (true);
			break;
		case "resume":
			Runtime.Pause (false);
			Runtime.Step ();
			break;
		case "show":
			Show ();
			break;
		case "quit":
			Runtime.Quit ();
			break;
		default:
			output (Help);
			break;
		}
		return !Runtime.QuitRequested;
	}

	static bool Shown (GameObject go)
	{
		Renderer r = go.GetComponent<Renderer> ();
		return go.activeInHierarchy && (r == null || r.enabled);
	}

	// A name (or Parent/Child path, or "quoted name") of an active object; the first one that is shown wins.
	// Among objects of one name, those shown and still answering a touch come first; NAME#N picks the Nth of them.
	GameObject Find (string name)
	{
		name = name.Trim ().Trim ('"');
		int n = 1, hash = name.LastIndexOf ('#');
		if (hash > 0 && int.TryParse (name.Substring (hash + 1), out n))
			name = name.Substring (0, hash);
		List<GameObject> all = Runtime.Live ().Where (g => g.activeInHierarchy && (g.name == name || Path (g) == name || Path (g).EndsWith ("/" + name)))
			.OrderBy (g => (Shown (g) ? 0 : 2) + (Answers (Touched (g)) ? 0 : 1)).ToList ();
		return n >= 1 && n <= all.Count ? all [n - 1] : null;
	}

	static bool Answers (GameObject go)
	{
		return go.GetComponent<UnityEngine.UI.Button> () != null || go.GetComponents<MonoBehaviour> ().Any (b => b.enabled
			&& new [] { "OnMouseDown", "OnMouseDrag", "OnMouseUp" }.Any (m => Runtime.FindMethod (b.GetType (), m) != null));
	}

	GameObject Resolve (string name)
	{
		GameObject go = Find (name);
		if (go == null)
			output ("nothing shown is named '" + name + "'");
		return go == null ? null : Touched (go);
	}

	// A touch on a part with no collider of its own lands on the nearest parent whose collider covers it.
	static GameObject Touched (GameObject go)
	{
		if (go.GetComponent<Collider> () != null)
			return go;
		Vector3 p = go.transform.position;
		for (Transform t = go.transform.parent; t != null; t = t.parent) {
			Collider c = t.GetComponent<Collider> ();
			if (c != null && c.enabled && c.bounds.Contains (new Vector3 (p.x, p.y, c.bounds.center.z)))
				return t.gameObject;
		}
		return go;
	}

	// Splits "NAME TARGET" where either may hold spaces: "quoted" names, or the first split whose two halves both name objects.
	bool ResolvePair (string rest, out GameObject item, out GameObject target)
	{
		item = target = null;
		if (rest.StartsWith ("\"")) {
			int end = rest.IndexOf ('"', 1);
			if (end > 0) {
				item = Resolve (rest.Substring (1, end - 1));
				target = Find (rest.Substring (end + 1));
				return item != null && target != null;
			}
		}
		string[] words = rest.Split (' ');
		for (int i = 1; i < words.Length; i++) {
			item = Find (string.Join (" ", words.Take (i)));
			target = Find (string.Join (" ", words.Skip (i)));
			if (item != null && target != null) {
				item = Touched (item);
				return true;
			}
		}
		output ("drag takes NAME TARGET of shown objects: '" + rest + "'");
		return false;
	}

	static string Path (GameObject g)
	{
		return g.transform.parent == null ? g.name : Path (g.transform.parent.gameObject) + "/" + g.name;
	}

	void Show ()
	{
		output ("scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex + " " + UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name);
		foreach (GameObject root in Runtime.Live ().Where (g => g.transform.parent == null))
			Show (root, 0);
	}

	void Show (GameObject go, int depth)
	{
		if (!go.activeInHierarchy)
			return;
		Vector3 p = go.transform.position;
		string line = new string (' ', depth * 2) + go.name + string.Format (CultureInfo.InvariantCulture, " ({0:0.##}, {1:0.##})", p.x, p.y);
		tk2dSprite sprite = go.GetComponent<tk2dSprite> ();
		if (sprite != null)
			line += " sprite=" + sprite.CurrentSprite;
		TextMesh text = go.GetComponent<TextMesh> ();
		if (text != null)
			line += " text=\"" + text.text + "\"";
		if (!Shown (go))
			line += " [hidden]";
		tk2dButton button = go.GetComponent<tk2dButton> ();
		UnityEngine.UI.Button uiButton = go.GetComponent<UnityEngine.UI.Button> ();
		if ((button != null && !button.enabled) || (uiButton != null && !uiButton.interactable))
			line += " [disabled]";
		output (line);
		foreach (Transform c in go.transform)
			Show (c.gameObject, depth + 1);
	}
}
