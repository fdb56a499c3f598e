// Stand-in for Unity's scene graph (not the real engine): Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with Unity's documented behaviour for the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Standin;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName;
		public virtual string name { get { return objName; } set { objName = value; } }

		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.destroyed; }
		public static bool operator == (Object a, Object b)
		{
			if (IsNull (a) || IsNull (b))
				return IsNull (a) && IsNull (b);
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public override bool Equals (object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode () { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this); }
		public override string ToString () { return name + " (" + GetType ().Name + ")"; }

		public static void Destroy (Object obj) { Destroy (obj, 0f); }
		public static void Destroy (Object obj, float t) { if (!IsNull (obj)) Runtime.ScheduleDestroy (obj, t); }
		public static void DestroyImmediate (Object obj) { if (!IsNull (obj)) Runtime.DestroyNow (obj); }
		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// The whole root of the object's hierarchy is marked to survive a scene load, even
			// when obj is a child; Unity's own DontDestroyOnLoad works only on root objects (or
			// components on them) and warns otherwise.
			if (go != null)
				go.transform.root.gameObject.keptOnLoad = true;
		}
		public static Object Instantiate (Object original) { return Runtime.Instantiate (original); }
		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof (T)); }
		public static Object FindObjectOfType (Type t)
		{
			foreach (GameObject go in Runtime.Live ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (t.IsInstanceOfType (c))
							return c;
			return null;
		}
	}

	/// <summary>
	/// Only the one-type form is copied here: Unity's RequireComponent also has constructors taking
	/// two or three types, which this stub lacks, so AddComponent adds at most one required
	/// component per attribute.
	/// </summary>
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent (Type t) { m_Type0 = t; }
	}
	public class SerializeField : Attribute { }
	public class HeaderAttribute : Attribute { public HeaderAttribute (string h) { } }
	public class TooltipAttribute : Attribute { public TooltipAttribute (string t) { } }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfFlag = true;
		internal bool keptOnLoad;
		internal bool isPrefab;
		internal Func<Object> factory;
		public string tag = "Untagged";

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name)
		{
			this.name = name;
			isPrefab = Runtime.MakingPrefab;
			components.Add (new Transform { gameObjectRef = this });
			if (!isPrefab)
				Runtime.Register (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy {
			get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (value == activeSelfFlag)
				return;
			List<GameObject> before = transform.Subtree ().Where (g => g.activeInHierarchy).ToList ();
			activeSelfFlag = value;
			if (value)
				Runtime.Activated (transform.Subtree ().Where (g => g.activeInHierarchy).ToList ());
			else
				Runtime.Deactivated (before);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (Type t)
		{
			foreach (RequireComponent r in t.GetCustomAttributes (typeof (RequireComponent), true))
				if (r.m_Type0 != null && GetComponent (r.m_Type0) == null)
					AddComponent (r.m_Type0);
			Component c = (Component)Activator.CreateInstance (t, true);
			c.gameObjectRef = this;
			components.Add (c);
			Runtime.Added (c);
			return c;
		}

		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }
		public Component GetComponent (Type t)
		{
			foreach (Component c in components)
				if (t.IsInstanceOfType (c) && !c.destroyed)
					return c;
			return null;
		}
		public T[] GetComponents<T> () { return components.Where (c => c is T && !c.destroyed).Cast<T> ().ToArray (); }
		public T GetComponentInChildren<T> () { return transform.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () { return transform.GetComponentsInChildren<T> (); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return transform.GetComponentsInChildren<T> (includeInactive); }

		public void SendMessage (string methodName) { Runtime.Send (this, methodName, null, false); }
		public void SendMessage (string methodName, object value) { Runtime.Send (this, methodName, value, true); }

		public static GameObject Find (string name)
		{
			if (name.Contains ("/")) {
				string[] parts = name.Trim ('/').Split ('/');
				foreach (GameObject root in Runtime.Live ().Where (g => g.transform.parent == null && g.name == parts [0] && g.activeInHierarchy)) {
					Transform t = root.transform.Find (string.Join ("/", parts.Skip (1)));
					if (parts.Length == 1)
						return root;
					if (t != null && t.gameObject.activeInHierarchy)
						return t.gameObject;
				}
				return null;
			}
			return Runtime.Live ().FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag (tag); }
		/// <summary>
		/// Any tag string is accepted and gives null when no active object carries it; Unity throws
		/// for a tag that is not defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Runtime.Live ().FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal GameObject gameObjectRef;
		public GameObject gameObject { get { return gameObjectRef; } }
		public Transform transform { get { return gameObjectRef.transform; } }
		public override string name { get { return gameObjectRef.name; } set { gameObjectRef.name = value; } }
		public string tag { get { return gameObjectRef.tag; } set { gameObjectRef.tag = value; } }
		public T GetComponent<T> () { return gameObjectRef.GetComponent<T> (); }
		public Component GetComponent (Type t) { return gameObjectRef.GetComponent (t); }
		public T[] GetComponents<T> () { return gameObjectRef.GetComponents<T> (); }
		public T GetComponentInChildren<T> () { return transform.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () { return transform.GetComponentsInChildren<T> (false); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return transform.GetComponentsInChildren<T> (includeInactive); }
		public void SendMessage (string methodName) { gameObjectRef.SendMessage (methodName); }
		public void SendMessage (string methodName, object value) { gameObjectRef.SendMessage (methodName, value); }
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;
		public bool enabled {
			get { return enabledFlag; }
			set {
				if (value == enabledFlag)
					return;
				enabledFlag = value;
				if (this is MonoBehaviour && gameObject.activeInHierarchy && ((MonoBehaviour)this).awoken)
					Runtime.Call ((MonoBehaviour)this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Runtime.StartCoroutine (this, routine, null); }
		public Coroutine StartCoroutine (string methodName) { return StartCoroutine (methodName, null); }
		public Coroutine StartCoroutine (string methodName, object value)
		{
			var m = Runtime.FindMethod (GetType (), methodName);
			if (m == null) {
				Debug.LogError ("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			var routine = (IEnumerator)m.Invoke (this, m.GetParameters ().Length == 1 ? new [] { value } : null);
			return Runtime.StartCoroutine (this, routine, methodName);
		}
		public void StopCoroutine (string methodName) { Runtime.StopCoroutines (this, c => c.methodName == methodName); }
		public void StopCoroutine (IEnumerator routine) { Runtime.StopCoroutines (this, c => c.routine == routine); }
		public void StopCoroutine (Coroutine routine) { Runtime.StopCoroutines (this, c => c == routine); }
		public void StopAllCoroutines () { Runtime.StopCoroutines (this, c => true); }
		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentRef;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentRef; }
			set { SetParent (value, true); }
		}

		public void SetParent (Transform p) { SetParent (p, true); }
		public void SetParent (Transform p, bool worldPositionStays)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			bool wasActive = gameObject.activeInHierarchy;
			if (parentRef != null)
				parentRef.children.Remove (this);
			parentRef = p;
			if (p != null)
				p.children.Add (this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3 (Div (scale.x, ps.x), Div (scale.y, ps.y), Div (scale.z, ps.z));
			}
			if (wasActive != gameObject.activeInHierarchy) {
				if (wasActive)
					Runtime.Deactivated (Subtree ().ToList ());
				else
					Runtime.Activated (Subtree ().Where (g => g.activeInHierarchy).ToList ());
			}
		}
		static float Div (float a, float b) { return b == 0 ? a : a / b; }

		public Vector3 lossyScale { get { return parentRef == null ? localScale : Vector3.Scale (parentRef.lossyScale, localScale); } }
		public Quaternion rotation {
			get { return parentRef == null ? localRotation : parentRef.rotation * localRotation; }
			set { localRotation = parentRef == null ? value : Quaternion.Inverse (parentRef.rotation) * value; }
		}
		public Vector3 position {
			get { return parentRef == null ? localPosition : parentRef.TransformPoint (localPosition); }
			set { localPosition = parentRef == null ? value : parentRef.InverseTransformPoint (value); }
		}
		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 v = Quaternion.Inverse (rotation) * (p - position), s = lossyScale;
			return new Vector3 (Div (v.x, s.x), Div (v.y, s.y), Div (v.z, s.z));
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Transform root { get { return parentRef == null ? this : parentRef.root; } }

		public void Rotate (Vector3 euler) { localRotation = localRotation * Quaternion.Euler (euler); }
		public void Rotate (float x, float y, float z) { Rotate (new Vector3 (x, y, z)); }
		public void Rotate (Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis (angle, axis); }
		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public bool IsChildOf (Transform p)
		{
			for (Transform t = this; t != null; t = t.parentRef)
				if (t == p)
					return true;
			return false;
		}
		public Transform Find (string path)
		{
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				t = t.children.FirstOrDefault (c => c.name == part);
				if (t == null)
					return null;
			}
			return t;
		}
		public Transform FindChild (string path) { return Find (path); }
		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }

		internal IEnumerable<GameObject> Subtree ()
		{
			yield return gameObject;
			foreach (Transform c in children.ToList ())
				foreach (GameObject g in c.Subtree ())
					yield return g;
		}
		public new T GetComponentInChildren<T> () { return GetComponentsInChildren<T> (false).FirstOrDefault (); }
		public new T[] GetComponentsInChildren<T> () { return GetComponentsInChildren<T> (false); }
		public new T[] GetComponentsInChildren<T> (bool includeInactive)
		{
			return Subtree ().Where (g => includeInactive || g.activeInHierarchy).SelectMany (g => g.components)
				.Where (c => c is T && !c.destroyed).Cast<T> ().ToArray ();
		}
	}
}
