// Stand-in for Unity's built-in components (not the real engine). Art and sound are blank
// placeholders that keep the state the scripts set and read back: renderers, text meshes,
// colliders with real bounds, audio sources, particle systems, animators and the camera.
using System;
using Standin;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class Sprite : Object { }

	[RequireComponent (typeof (MeshRenderer))]
	public class TextMesh : Component
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public virtual Bounds bounds { get { return new Bounds (transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		// The box's centre and size in world space, from the object's position and scale.
		public override Bounds bounds {
			get {
				Vector3 s = transform.lossyScale;
				Vector3 worldSize = new Vector3 (Math.Abs (size.x * s.x), Math.Abs (size.y * s.y), Math.Abs (size.z * s.z));
				return new Bounds (transform.TransformPoint (center), worldSize);
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void PlayDelayed (float delay) { Runtime.After (delay, () => { if (this) isPlaying = true; }); }
		public void Stop () { isPlaying = false; }
	}

	public class ParticleSystemRenderer : Renderer { }

	// A particle system placeholder: it plays when made and when its object is activated, and is
	// alive from then (or from Play) until Stop, or for its duration when it does not loop; with its
	// children, while any of them is. As in Unity, it comes with its renderer.
	[RequireComponent (typeof (ParticleSystemRenderer))]
	public class ParticleSystem : Component
	{
		public bool loop = true;
		public float duration = 1f;
		public bool enableEmission = true;
		bool playing = true;
		float startedAt = Time.time;
		public bool isPlaying { get { return IsAlive (); } }
		public void Play () { playing = true; startedAt = Time.time; }
		public void Play (bool withChildren) { Play (); }
		public void Stop () { playing = false; }
		public void Stop (bool withChildren) { Stop (); }
		public bool IsAlive () { return playing && (loop || Time.time - startedAt < duration); }
		public bool IsAlive (bool withChildren) { return withChildren ? Array.Exists (GetComponentsInChildren<ParticleSystem> (), p => p.IsAlive ()) : IsAlive (); }
	}

	public class RuntimeAnimatorController : Object { }

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 4f;

		static Camera fallback;
		public static Camera main {
			get {
				foreach (GameObject go in Runtime.Live ())
					if (go.tag == "MainCamera" && go.activeInHierarchy) {
						Camera c = go.GetComponent<Camera> ();
						if (c != null && c.enabled)
							return c;
					}
				if (!fallback) {
					GameObject go = new GameObject ("Main Camera") { tag = "MainCamera" };
					go.keptOnLoad = true;
					fallback = go.AddComponent<Camera> ();
				}
				return fallback;
			}
		}

		float PixelsPerUnit { get { return Screen.height / (2f * orthographicSize); } }

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 (c.x + (p.x - Screen.width / 2f) / PixelsPerUnit, c.y + (p.y - Screen.height / 2f) / PixelsPerUnit, p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3 ((p.x - c.x) * PixelsPerUnit + Screen.width / 2f, (p.y - c.y) * PixelsPerUnit + Screen.height / 2f, p.z - c.z);
		}
	}
}
