// Stand-in for the iTween tweening package (not the real one), written from how the game calls it
// and from iTween's public documentation. Each call adds one iTween component to the tweened object;
// it waits `delay`, then moves, scales, rotates, shakes or punches the object over `time` (or over
// distance / `speed`) on scaled time with the given easing, repeats for loop / pingPong, and at the
// end of each pass sends `oncomplete` to `oncompletetarget` (default: the tweened object) with
// `oncompleteparams`. A new tween replaces a running one of the same kind on that object; Stop ends
// every tween on an object without its callback. Keys are case-insensitive, as in iTween.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInBack, easeOutBack, easeInOutBack, easeOutExpo, easeOutElastic, easeInOutElastic, easeInOutBounce }

	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, Rotate, Shake, Punch }

	Kind kind;
	bool rotateBy;
	Hashtable args;
	float time, speed, delay, waited, elapsed;
	EaseType ease;
	LoopType loop;
	bool running = true, begun, reverse, hasEnd;
	Vector3 start, end, offset;
	Vector3[] path;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [((string)args [i]).ToLower ()] = args [i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, args, Kind.Move); }

	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, args, Kind.Scale); }

	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, args, Kind.Rotate); }

	public static void RotateBy (GameObject target, Hashtable args) { Launch (target, args, Kind.Rotate).rotateBy = true; }

	public static void ShakePosition (GameObject target, Hashtable args) { Launch (target, args, Kind.Shake); }

	public static void PunchScale (GameObject target, Hashtable args) { Launch (target, args, Kind.Punch); }

	// "From" tweens set the object to the given values at once and tween back to where it was.
	public static void ScaleFrom (GameObject target, Hashtable args)
	{
		Vector3 was = target.transform.localScale;
		target.transform.localScale = Axes (args, was);
		iTween t = Launch (target, args, Kind.Scale);
		t.end = was;
		t.hasEnd = true;
	}

	public static void RotateFrom (GameObject target, Hashtable args)
	{
		Vector3 was = target.transform.eulerAngles;
		target.transform.eulerAngles = Axes (args, was);
		iTween t = Launch (target, args, Kind.Rotate);
		t.end = was;
		t.hasEnd = true;
	}

	public static void Stop (GameObject target)
	{
		foreach (iTween t in target.GetComponents<iTween> ()) {
			t.running = false;
			Destroy (t);
		}
	}

	static iTween Launch (GameObject target, Hashtable args, Kind kind)
	{
		iTween t = target.AddComponent<iTween> ();
		t.kind = kind;
		t.args = args;
		t.time = args.Contains ("time") ? Number (args ["time"]) : 1f;
		t.speed = args.Contains ("speed") ? Number (args ["speed"]) : 0f;
		t.delay = args.Contains ("delay") ? Number (args ["delay"]) : 0f;
		t.ease = Named (args ["easetype"], EaseType.easeOutExpo);
		t.loop = Named (args ["looptype"], LoopType.none);
		return t;
	}

	void Update ()
	{
		if (!running)
			return;
		if (!begun) {
			waited += Time.deltaTime;
			if (waited < delay)
				return;
			Begin ();
		}
		elapsed += Time.deltaTime;
		float p = time > 0f ? Mathf.Clamp01 (elapsed / time) : 1f;
		Apply (reverse ? 1f - p : p);
		if (p < 1f)
			return;
		elapsed = 0f;
		if (loop == LoopType.none) {
			running = false;
			Destroy (this);
		} else if (loop == LoopType.pingPong)
			reverse = !reverse;
		Complete ();
	}

	void Begin ()
	{
		begun = true;
		foreach (iTween other in GetComponents<iTween> ())
			if (other != this && other.running && other.kind == kind) {
				other.running = false;
				Destroy (other);
			}
		float distance = 0f;
		switch (kind) {
		case Kind.Move:
			start = transform.position;
			if (args ["path"] is Vector3[]) {
				Vector3[] nodes = (Vector3[])args ["path"];
				path = new Vector3[nodes.Length + 1];
				path [0] = start;
				nodes.CopyTo (path, 1);
				for (int i = 1; i < path.Length; i++)
					distance += Vector3.Distance (path [i - 1], path [i]);
			} else {
				end = Axes (args, args ["position"] is Vector3 ? (Vector3)args ["position"] : start);
				distance = Vector3.Distance (start, end);
			}
			break;
		case Kind.Scale:
			start = transform.localScale;
			if (!hasEnd)
				end = Axes (args, start);
			distance = Vector3.Distance (start, end);
			break;
		case Kind.Rotate:
			start = transform.eulerAngles;
			if (rotateBy)
				end = start + Axes (args, Vector3.zero) * 360f;
			else
				end = Nearest (start, hasEnd ? end : Axes (args, start));
			distance = Vector3.Distance (start, end);
			break;
		case Kind.Shake:
			end = Axes (args, Vector3.zero);
			break;
		case Kind.Punch:
			start = transform.localScale;
			end = Axes (args, Vector3.zero);
			break;
		}
		if (speed > 0f)
			time = distance / speed;
	}

	void Apply (float p)
	{
		float e = Ease (ease, p);
		switch (kind) {
		case Kind.Move:
			transform.position = path != null ? OnPath (e) : start + (end - start) * e;
			break;
		case Kind.Scale:
			transform.localScale = start + (end - start) * e;
			break;
		case Kind.Rotate:
			transform.eulerAngles = start + (end - start) * e;
			break;
		case Kind.Shake:
			// A random offset within the amount that dies away; the object is back in place at the end.
			float left = 1f - p;
			Vector3 next = new Vector3 (Random.Range (-end.x, end.x), Random.Range (-end.y, end.y), Random.Range (-end.z, end.z)) * left;
			transform.position = transform.position - offset + next;
			offset = next;
			break;
		case Kind.Punch:
			// A wobble around the start scale that dies away and ends at the start scale.
			transform.localScale = start + end * (Mathf.Sin (p * Mathf.PI * 4f) * (1f - p));
			break;
		}
	}

	void Complete ()
	{
		string method = args ["oncomplete"] as string;
		if (string.IsNullOrEmpty (method))
			return;
		GameObject target = args.Contains ("oncompletetarget") ? (GameObject)args ["oncompletetarget"] : gameObject;
		object param = args ["oncompleteparams"];
		if (param != null)
			target.SendMessage (method, param);
		else
			target.SendMessage (method);
	}

	// Point at fraction e of the path's length, along straight segments between its nodes.
	Vector3 OnPath (float e)
	{
		float total = 0f;
		for (int i = 1; i < path.Length; i++)
			total += Vector3.Distance (path [i - 1], path [i]);
		float want = Mathf.Clamp01 (e) * total;
		for (int i = 1; i < path.Length; i++) {
			float length = Vector3.Distance (path [i - 1], path [i]);
			if (want <= length && length > 0f)
				return path [i - 1] + (path [i] - path [i - 1]) * (want / length);
			want -= length;
		}
		return path [path.Length - 1];
	}

	static Vector3 Axes (Hashtable args, Vector3 v)
	{
		if (args.Contains ("x"))
			v.x = Number (args ["x"]);
		if (args.Contains ("y"))
			v.y = Number (args ["y"]);
		if (args.Contains ("z"))
			v.z = Number (args ["z"]);
		return v;
	}

	// Target angles moved by whole turns so that each axis turns the short way round.
	static Vector3 Nearest (Vector3 from, Vector3 to)
	{
		return new Vector3 (from.x + Turn (to.x - from.x), from.y + Turn (to.y - from.y), from.z + Turn (to.z - from.z));
	}

	static float Turn (float d)
	{
		d %= 360f;
		if (d > 180f)
			d -= 360f;
		if (d < -180f)
			d += 360f;
		return d;
	}

	// An enum value, or its name as a string; anything else gives the default.
	static T Named<T> (object v, T fallback) where T : struct
	{
		T named;
		if (v is T)
			return (T)v;
		if (v is string && System.Enum.TryParse ((string)v, true, out named))
			return named;
		return fallback;
	}

	static float Number (object v)
	{
		return System.Convert.ToSingle (v);
	}

	// The standard easing curves: progress p in [0,1] to eased progress (Back and Elastic overshoot).
	static float Ease (EaseType type, float p)
	{
		const float back = 1.70158f;
		switch (type) {
		case EaseType.easeInBack:
			return p * p * ((back + 1f) * p - back);
		case EaseType.easeOutBack:
			p -= 1f;
			return p * p * ((back + 1f) * p + back) + 1f;
		case EaseType.easeInOutBack:
			float s = back * 1.525f;
			p *= 2f;
			if (p < 1f)
				return 0.5f * (p * p * ((s + 1f) * p - s));
			p -= 2f;
			return 0.5f * (p * p * ((s + 1f) * p + s) + 2f);
		case EaseType.easeOutExpo:
			return p >= 1f ? 1f : 1f - Mathf.Pow (2f, -10f * p);
		case EaseType.easeOutElastic:
			if (p <= 0f || p >= 1f)
				return p;
			return Mathf.Pow (2f, -10f * p) * Mathf.Sin ((p - 0.075f) * 2f * Mathf.PI / 0.3f) + 1f;
		case EaseType.easeInOutElastic:
			if (p <= 0f || p >= 1f)
				return p;
			p = p * 2f - 1f;
			if (p < 0f)
				return -0.5f * Mathf.Pow (2f, 10f * p) * Mathf.Sin ((p - 0.1125f) * 2f * Mathf.PI / 0.45f);
			return 0.5f * Mathf.Pow (2f, -10f * p) * Mathf.Sin ((p - 0.1125f) * 2f * Mathf.PI / 0.45f) + 1f;
		case EaseType.easeInOutBounce:
			return p < 0.5f ? 0.5f - 0.5f * Bounce (1f - 2f * p) : 0.5f + 0.5f * Bounce (2f * p - 1f);
		default:
			return p;
		}
	}

	static float Bounce (float p)
	{
		const float k = 7.5625f, d = 2.75f;
		if (p < 1f / d)
			return k * p * p;
		if (p < 2f / d) {
			p -= 1.5f / d;
			return k * p * p + 0.75f;
		}
		if (p < 2.5f / d) {
			p -= 2.25f / d;
			return k * p * p + 0.9375f;
		}
		p -= 2.625f / d;
		return k * p * p + 0.984375f;
	}
}
