// Stand-in for Unity's static services (not the real engine): Time, Input, Screen, Application,
// PlayerPrefs (kept in a file), Debug, Resources, GUI, Cursor and scene management.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Standin;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode { None, Escape }

	public enum RuntimePlatform { Android }

	public static class Screen
	{
		/// <summary>
		/// This stub always reports 480 by 800, unlike Unity, where Screen.width and height give
		/// the actual window or display size.
		/// </summary>
		public static int width { get { return 480; } }
		public static int height { get { return 800; } }
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; private set; }
		static bool down, held, up;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		static readonly Queue<Action> pending = new Queue<Action> ();
		static GameObject pressed;
		static KeyCode queuedKey;

		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && up; }
		public static bool GetKeyDown (KeyCode k) { return keysDown.Contains (k); }
		/// <summary>
		/// True only in the frame its queued press is applied, the same as GetKeyDown, unlike
		/// Unity, where GetKey stays true for as long as the key is held.
		/// </summary>
		public static bool GetKey (KeyCode k) { return keysDown.Contains (k); }

		internal static void Reset () { pending.Clear (); keysDown.Clear (); down = held = up = false; pressed = null; }

		static Vector3 ScreenOf (GameObject go) { return Camera.main.WorldToScreenPoint (go.transform.position); }

		internal static void QueueClick (GameObject go)
		{
			pending.Enqueue (() => { mousePosition = ScreenOf (go); down = held = true; pressed = go; });
			pending.Enqueue (() => { held = false; up = true; });
		}

		internal static void QueueDrag (GameObject go, Vector3 target, int steps)
		{
			Vector3 from = ScreenOf (go);
			Vector3 to = Camera.main.WorldToScreenPoint (target);
			pending.Enqueue (() => { mousePosition = from; down = held = true; pressed = go; });
			for (int i = 1; i <= steps; i++) {
				Vector3 p = Vector3.Lerp (from, to, i / (float)steps);
				pending.Enqueue (() => { mousePosition = p; });
			}
			pending.Enqueue (() => { held = false; up = true; });
		}

		internal static void QueueKey (KeyCode k) { pending.Enqueue (() => keysDown.Add (k)); }

		internal static void BeginFrame ()
		{
			down = up = false;
			keysDown.Clear ();
			if (pending.Count > 0)
				pending.Dequeue () ();
		}

		// OnMouseDown, OnMouseDrag and OnMouseUp go to the object the pointer pressed, as in Unity.
		internal static void MouseCallbacks ()
		{
			if (pressed == null)
				return;
			GameObject go = pressed;
			// As in Unity, an object whose colliders are all turned off is not touched.
			Collider[] colliders = go ? go.GetComponents<Collider> () : new Collider[0];
			if (!go || !go.activeInHierarchy || (colliders.Length > 0 && !Array.Exists (colliders, c => c.enabled))) {
				pressed = null;
				return;
			}
			// OnMouseUpAsButton is sent on every release here, unlike Unity, which sends it only
			// when the pointer is released over the same collider it pressed.
			string[] names = down ? new [] { "OnMouseDown" } : up ? new [] { "OnMouseUp", "OnMouseUpAsButton" } : held ? new [] { "OnMouseDrag" } : new string[0];
			foreach (string n in names)
				foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour> ())
					if (mb.enabled && mb.awoken)
						Runtime.Call (mb, n);
			if (up) {
				UnityEngine.UI.Button b = go.GetComponent<UnityEngine.UI.Button> ();
				if (b != null && b.interactable && b.enabled)
					b.onClick.Invoke ();
				pressed = null;
			}
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Runtime.Log (Convert.ToString (message, CultureInfo.InvariantCulture)); }
		public static void Log (object message, Object context) { Log (message); }
		public static void LogError (object message) { Runtime.Log ("Error: " + message); }
		public static void LogError (object message, Object context) { LogError (message); }
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool runInBackground;
		public static string persistentDataPath {
			get {
				string p = Environment.GetEnvironmentVariable ("SUPERMARKET_DATA") ?? Path.Combine (Path.GetTempPath (), "supermarket-data");
				Directory.CreateDirectory (p);
				return p;
			}
		}
		public static int loadedLevel { get { return Runtime.activeScene; } }
		public static void LoadLevel (int index) { Runtime.LoadScene (index); }
		public static void LoadLevel (string name) { Runtime.LoadScene (Runtime.SceneIndex (name)); }
		public static AsyncOperation LoadLevelAsync (int index) { return Runtime.LoadSceneAsync (index); }
		public static AsyncOperation LoadLevelAsync (string name) { return Runtime.LoadSceneAsync (Runtime.SceneIndex (name)); }
		/// <summary>
		/// Only logs the URL here; Unity opens it.
		/// </summary>
		public static void OpenURL (string url) { Runtime.Log ("[OpenURL] " + url); }
		public static void Quit () { Runtime.Log ("[Quit]"); Runtime.Quit (); }
		public static void CaptureScreenshot (string filename)
		{
			string path = Path.IsPathRooted (filename) ? filename : Path.Combine (persistentDataPath, filename);
			Runtime.WriteBlankImage (path);
			Runtime.Log ("[CaptureScreenshot] " + path);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string File {
			get { return Runtime.PrefsFile ?? Environment.GetEnvironmentVariable ("SUPERMARKET_PREFS") ?? "prefs.txt"; }
		}

		internal static void Reload () { values = null; }

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string> ();
					if (System.IO.File.Exists (File))
						foreach (string line in System.IO.File.ReadAllLines (File)) {
							int tab = line.IndexOf ('\t');
							if (tab > 0)
								values [line.Substring (0, tab)] = line.Substring (tab + 1).Replace ("\\n", "\n");
						}
				}
				return values;
			}
		}

		/// <summary>
		/// Every set writes the whole file at once in this stub, unlike Unity, which writes
		/// preferences to disk on Save or when the application quits.
		/// </summary>
		static void Set (string key, string value) { Values [key] = value; Save (); }
		static string Get (string key) { string v; return Values.TryGetValue (key, out v) ? v : null; }

		public static void Save ()
		{
			if (values != null)
				System.IO.File.WriteAllLines (File, values.Select (kv => kv.Key + "\t" + kv.Value.Replace ("\n", "\\n")));
		}
		public static bool HasKey (string key) { return Values.ContainsKey (key); }
		public static void SetInt (string key, int value) { Set (key, value.ToString (CultureInfo.InvariantCulture)); }
		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue)
		{
			int v;
			return int.TryParse (Get (key), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}
		public static void SetString (string key, string value) { Set (key, value ?? ""); }
		public static string GetString (string key) { return GetString (key, ""); }
		public static string GetString (string key, string defaultValue) { return Get (key) ?? defaultValue; }
	}

	public static class Resources
	{
		public static Object Load (string path) { return Runtime.LoadResource (path); }
		public static Object Load (string path, Type systemTypeInstance)
		{
			Object o = Runtime.LoadResource (path);
			return o != null && systemTypeInstance.IsInstanceOfType (o) ? o : null;
		}
	}

	public static class GUI
	{
		public static string TextArea (Rect position, string text) { return text; }
		public static string TextArea (Rect position, string text, GUIStyle style) { return text; }
	}

	public class GUIStyle { }

	public class GUISkin : Object
	{
		public GUIStyle textArea = new GUIStyle ();
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
		public string name { get { return buildIndex >= 0 ? Runtime.BuildList [buildIndex].Key : null; } }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene () { return new Scene { buildIndex = Runtime.activeScene }; }
		public static void LoadScene (int sceneBuildIndex) { Runtime.LoadScene (sceneBuildIndex); }
		public static void LoadScene (string sceneName) { Runtime.LoadScene (Runtime.SceneIndex (sceneName)); }
	}
}

namespace UnityEngine
{
	public static class WWW
	{
		// Escapes a string for a URL as Unity's WWW.EscapeURL does: spaces become '+'.
		public static string EscapeURL (string s) { return Uri.EscapeDataString (s).Replace ("%20", "+"); }
	}
}
