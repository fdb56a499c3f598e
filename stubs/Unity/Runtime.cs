// Stand-in for the Unity player loop (not the real engine): object registry, Awake/OnEnable/Start/
// Update/OnGUI and mouse callbacks, coroutines, SendMessage, end-of-frame destruction and scene
// loading from the project's build list. The console player and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public class MissingReferenceException : Exception
	{
		public MissingReferenceException (string message) : base (message) { }
	}
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal float waitLeft;
		internal object waitingOn;
		internal bool done;
	}
	public class AsyncOperation : YieldInstruction
	{
		internal int sceneIndex;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation = true;
	}
}

namespace Standin
{
	public static class Runtime
	{
		public static List<KeyValuePair<string, Action>> BuildList = new List<KeyValuePair<string, Action>> ();
		public static float FixedStep = 1f / 30f;
		public static Action<string> Log = Console.WriteLine;
		public static bool QuitRequested;
		public static string PrefsFile;
		public static int Frame;
		internal static bool MakingPrefab;

		static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<MonoBehaviour> awakeQueue = new List<MonoBehaviour> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<KeyValuePair<UnityEngine.Object, float>> destroyQueue = new List<KeyValuePair<UnityEngine.Object, float>> ();
		static readonly List<KeyValuePair<Func<bool>, Action>> timers = new List<KeyValuePair<Func<bool>, Action>> ();
		static readonly Dictionary<string, Func<UnityEngine.Object>> resources = new Dictionary<string, Func<UnityEngine.Object>> ();
		static int building;
		static bool paused;
		static int pendingScene = -1;
		static AsyncOperation pendingAsync;
		internal static int activeScene = -1;

		// ---- objects ----
		internal static void Register (GameObject go) { objects.Add (go); }
		// The live objects of the active scene and those kept across loads, as a list of their own.
		public static List<GameObject> Live () { return objects.Where (o => !o.destroyed).ToList (); }

		internal static void Added (Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || c.gameObject.isPrefab)
				return;
			if (building > 0)
				awakeQueue.Add (mb);
			else if (c.gameObject.activeInHierarchy)
				Wake (mb);
		}

		static void Wake (MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed)
				return;
			mb.awoken = true;
			Call (mb, "Awake");
			if (mb.enabled && !mb.destroyed)
				Call (mb, "OnEnable");
		}

		internal static void Activated (List<GameObject> gos)
		{
			foreach (GameObject g in gos)
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour> ().ToList ()) {
					if (g.isPrefab || (building > 0 && awakeQueue.Contains (mb)))
						continue;
					if (!mb.awoken)
						Wake (mb);
					else if (mb.enabled)
						Call (mb, "OnEnable");
				}
			// A particle system plays on awake: when it is made and whenever its object is activated.
			foreach (GameObject g in gos)
				foreach (ParticleSystem p in g.components.OfType<ParticleSystem> ())
					p.Play ();
		}

		internal static void Deactivated (List<GameObject> gos)
		{
			foreach (GameObject g in gos)
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour> ().ToList ()) {
					if (mb.awoken && mb.enabled)
						Call (mb, "OnDisable");
					// As in Unity, a deactivated object's coroutines stop.
					StopCoroutines (mb, c => true);
				}
		}

		// ---- destruction ----
		internal static void ScheduleDestroy (UnityEngine.Object o, float delay)
		{
			destroyQueue.Add (new KeyValuePair<UnityEngine.Object, float> (o, Time.time + delay));
		}

		internal static void DestroyNow (UnityEngine.Object o)
		{
			if (o.destroyed)
				return;
			GameObject go = o as GameObject;
			if (go != null) {
				foreach (GameObject g in go.transform.Subtree ().ToList ()) {
					// Components get only OnDestroy here. Unity first calls OnDisable on each
					// enabled behaviour of an active object it destroys, then OnDestroy.
					foreach (Component c in g.components) {
						if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
							Call ((MonoBehaviour)c, "OnDestroy");
						c.destroyed = true;
					}
					g.destroyed = true;
				}
				go.transform.parent?.children.Remove (go.transform);
				objects.RemoveAll (x => x.destroyed);
				coroutines.RemoveAll (c => c.owner.destroyed);
				return;
			}
			Component comp = (Component)o;
			// A Transform is skipped silently here, while Unity logs an error that a Transform
			// can't be destroyed.
			if (comp is Transform)
				return;
			// A component destroyed on its own gets no OnDisable or OnDestroy call here. Unity
			// calls OnDestroy on an awoken behaviour, and OnDisable first if it was enabled.
			comp.destroyed = true;
			comp.gameObject.components.Remove (comp);
			coroutines.RemoveAll (c => c.owner == comp);
		}

		// ---- messages ----
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methodCache = new Dictionary<Tuple<Type, string>, MethodInfo> ();
		public static MethodInfo FindMethod (Type t, string name)
		{
			var key = Tuple.Create (t, name);
			MethodInfo m;
			if (methodCache.TryGetValue (key, out m))
				return m;
			for (Type x = t; x != null && m == null; x = x.BaseType)
				m = x.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where (mi => mi.Name == name && mi.GetParameters ().Length <= 1)
					.OrderByDescending (mi => mi.GetParameters ().Length).FirstOrDefault ();
			methodCache [key] = m;
			return m;
		}

		// Calls a callback and, like Unity, logs an exception and goes on.
		internal static object Call (MonoBehaviour mb, string name, object arg = null, bool hasArg = false)
		{
			MethodInfo m = FindMethod (mb.GetType (), name);
			if (m == null)
				return null;
			return Invoke (mb, m, arg, hasArg);
		}

		static object Invoke (MonoBehaviour mb, MethodInfo m, object arg, bool hasArg)
		{
			object result = null;
			try {
				ParameterInfo[] ps = m.GetParameters ();
				object[] args = ps.Length == 0 ? null : new [] { hasArg ? arg : (ps [0].ParameterType.IsValueType ? Activator.CreateInstance (ps [0].ParameterType) : null) };
				result = m.Invoke (mb, args);
			} catch (TargetInvocationException e) {
				LogException (e.InnerException);
				return null;
			}
			IEnumerator routine = result as IEnumerator;
			if (routine != null)
				StartCoroutine (mb, routine, null);
			return result;
		}

		internal static void LogException (Exception e)
		{
			Log (e.GetType ().Name + ": " + e.Message + "\n" + e.StackTrace?.Split ('\n').FirstOrDefault ()?.Trim ());
		}

		internal static void Send (GameObject go, string name, object arg, bool hasArg)
		{
			if (go.destroyed)
				throw new MissingReferenceException ("The object of type 'GameObject' has been destroyed but you are still trying to access it.");
			bool received = false;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour> ().ToList ()) {
				MethodInfo m = FindMethod (mb.GetType (), name);
				if (m == null)
					continue;
				received = true;
				Invoke (mb, m, arg, hasArg);
			}
			if (!received)
				Debug.LogError ("SendMessage " + name + " has no receiver!");
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				c.done = true;
				return c;
			}
			coroutines.Add (c);
			Advance (c);
			return c;
		}

		internal static void StopCoroutines (MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where (c => c.owner == owner && which (c)).ToList ()) {
				c.done = true;
				coroutines.Remove (c);
			}
		}

		static void Advance (Coroutine c)
		{
			bool more;
			try {
				more = c.routine.MoveNext ();
			} catch (Exception e) {
				LogException (e);
				more = false;
			}
			if (!more || c.done) {
				c.done = true;
				coroutines.Remove (c);
				return;
			}
			object y = c.routine.Current;
			c.waitingOn = y;
			if (y is WaitForSeconds)
				c.waitLeft = ((WaitForSeconds)y).seconds;
			else if (y is IEnumerator)
				c.waitingOn = StartCoroutine (c.owner, (IEnumerator)y, null);
		}

		static bool Ready (Coroutine c, float dt)
		{
			object y = c.waitingOn;
			if (y is WaitForSeconds) {
				c.waitLeft -= dt;
				return c.waitLeft <= 0f;
			}
			if (y is Coroutine)
				return ((Coroutine)y).done;
			if (y is AsyncOperation)
				return ((AsyncOperation)y).isDone;
			return true;
		}

		// ---- resources ----
		public static void RegisterResource (string path, Func<UnityEngine.Object> make) { resources [path] = make; }

		internal static UnityEngine.Object LoadResource (string path)
		{
			Func<UnityEngine.Object> make;
			if (!resources.TryGetValue (path, out make))
				return null;
			MakingPrefab = true;
			try {
				UnityEngine.Object o = make ();
				GameObject go = o as GameObject;
				if (go != null)
					foreach (GameObject g in go.transform.Subtree ())
						g.isPrefab = true;
				if (go != null)
					go.factory = make;
				return o;
			} finally {
				MakingPrefab = false;
			}
		}

		internal static UnityEngine.Object Instantiate (UnityEngine.Object original)
		{
			GameObject go = original as GameObject;
			if (go != null && go.factory != null) {
				GameObject copy = (GameObject)go.factory ();
				copy.name = go.name + "(Clone)";
				return copy;
			}
			// An object without a factory, including any component, is returned itself rather than
			// copied. Unity's Instantiate always makes a new copy.
			return original;
		}

		// A 1x1 white PNG: art and screenshots are blank placeholders.
		static readonly byte[] blankPng = Convert.FromBase64String (
			"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");
		public static void WriteBlankImage (string path)
		{
			System.IO.Directory.CreateDirectory (System.IO.Path.GetDirectoryName (System.IO.Path.GetFullPath (path)));
			System.IO.File.WriteAllBytes (path, blankPng);
		}

		// ---- timers (used by the Android bridge stand-in) ----
		public static void After (float seconds, Action a) { float due = Time.time + seconds; timers.Add (new KeyValuePair<Func<bool>, Action> (() => Time.time >= due, a)); }
		// On unscaled time: counts frames, whatever the time scale.
		public static void AfterUnscaled (float seconds, Action a) { int due = Frame + Mathf.RoundToInt (seconds / FixedStep); timers.Add (new KeyValuePair<Func<bool>, Action> (() => Frame >= due, a)); }

		// ---- scenes ----
		public static void LoadScene (int index)
		{
			if (index < 0 || index >= BuildList.Count) {
				Debug.LogError ("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings");
				return;
			}
			pendingScene = index;
		}

		public static int SceneIndex (string name)
		{
			int i = BuildList.FindIndex (s => s.Key == name);
			if (i < 0)
				Debug.LogError ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			return i;
		}

		internal static AsyncOperation LoadSceneAsync (int index)
		{
			AsyncOperation op = new AsyncOperation { sceneIndex = index };
			if (index >= 0)
				pendingAsync = op;
			return op;
		}

		static void DoLoad (int index)
		{
			foreach (GameObject go in Live ().Where (g => g.transform.parent == null && !g.keptOnLoad))
				DestroyNow (go);
			coroutines.RemoveAll (c => c.owner.destroyed);
			timers.Clear ();
			activeScene = index;
			Log ("[scene] " + index + " " + BuildList [index].Key);
			building++;
			try {
				BuildList [index].Value ();
			} catch (Exception e) {
				LogException (e);
			} finally {
				building--;
			}
			List<MonoBehaviour> queue = awakeQueue.ToList ();
			awakeQueue.Clear ();
			foreach (MonoBehaviour mb in queue)
				if (!mb.destroyed && mb.gameObject.activeInHierarchy)
					Wake (mb);
		}

		// ---- the player's side ----
		public static void Reset ()
		{
			foreach (GameObject go in Live ())
				DestroyNow (go);
			objects.Clear ();
			coroutines.Clear ();
			destroyQueue.Clear ();
			timers.Clear ();
			awakeQueue.Clear ();
			pendingScene = -1;
			pendingAsync = null;
			activeScene = -1;
			Frame = 0;
			QuitRequested = false;
			paused = false;
			Time.time = 0f;
			Time.timeScale = 1f;
			Input.Reset ();
			PlayerPrefs.Reload ();
		}

		public static void Start ()
		{
			Reset ();
			DoLoad (0);
			Step ();
		}

		public static void Advance (float seconds)
		{
			for (float t = 0f; t < seconds - 1e-4f && !QuitRequested; t += FixedStep)
				Step ();
		}

		public static void Step ()
		{
			// An app in the background runs no frames.
			if (paused)
				return;
			Frame++;
			Time.unscaledDeltaTime = FixedStep;
			Time.deltaTime = FixedStep * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.BeginFrame ();

			// Components added by a Start are started in the same frame.
			for (List<MonoBehaviour> toStart; (toStart = Behaviours ().Where (b => !b.started).ToList ()).Count > 0;)
				foreach (MonoBehaviour mb in toStart) {
					mb.started = true;
					Call (mb, "Start");
				}
			Input.MouseCallbacks ();
			// Start always comes before a component's first Update.
			foreach (MonoBehaviour mb in Behaviours ().Where (b => b.started))
				Call (mb, "Update");
			float dt = Time.deltaTime;
			foreach (Coroutine c in coroutines.ToList ())
				if (!c.done && coroutines.Contains (c) && !(c.waitingOn is WaitForEndOfFrame) && Ready (c, dt))
					Advance (c);
			foreach (MonoBehaviour mb in Behaviours ().Where (b => b.started))
				Call (mb, "LateUpdate");
			// OnGUI runs once per frame here, whereas Unity calls it at least twice, for the
			// layout and repaint events, and again for each input event.
			foreach (MonoBehaviour mb in Behaviours ())
				Call (mb, "OnGUI");
			foreach (Coroutine c in coroutines.Where (c => c.waitingOn is WaitForEndOfFrame).ToList ())
				Advance (c);
			foreach (var t in timers.Where (t => t.Key ()).ToList ()) {
				timers.Remove (t);
				try {
					t.Value ();
				} catch (Exception e) {
					LogException (e);
				}
			}
			EndOfFrame ();
		}

		static IEnumerable<MonoBehaviour> Behaviours ()
		{
			return Live ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ())
				.Where (b => b.enabled && b.awoken && !b.destroyed).ToList ().Where (b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy);
		}

		static void EndOfFrame ()
		{
			foreach (var d in destroyQueue.Where (d => d.Value <= Time.time + 1e-5f).ToList ()) {
				destroyQueue.Remove (d);
				DestroyNow (d.Key);
			}
			// Loading stops at 0.9; the scene activates at the end of a later frame, once allowed.
			if (pendingAsync != null) {
				if (pendingAsync.progress < 0.9f)
					pendingAsync.progress = Math.Min (0.9f, pendingAsync.progress + 0.3f);
				else if (pendingAsync.allowSceneActivation) {
					AsyncOperation op = pendingAsync;
					pendingAsync = null;
					op.progress = 1f;
					DoLoad (op.sceneIndex);
					op.isDone = true;
				}
			}
			if (pendingScene >= 0) {
				int s = pendingScene;
				pendingScene = -1;
				pendingAsync = null;
				DoLoad (s);
			}
		}

		public static void Click (GameObject go) { Input.QueueClick (go); Step (); Step (); }

		public static void Drag (GameObject go, Vector3 target, int steps = 20)
		{
			Input.QueueDrag (go, target, steps);
			for (int i = 0; i < steps + 2; i++)
				Step ();
		}

		public static void PressKey (KeyCode k) { Input.QueueKey (k); Step (); }

		public static void Pause (bool paused)
		{
			Runtime.paused = paused;
			foreach (GameObject g in Live ())
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour> ().ToList ())
					if (mb.awoken)
						Call (mb, "OnApplicationPause", paused, true);
		}

		public static void Quit ()
		{
			foreach (GameObject g in Live ())
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour> ().ToList ())
					if (mb.awoken)
						Call (mb, "OnApplicationQuit");
			PlayerPrefs.Save ();
			QuitRequested = true;
		}
	}
}
