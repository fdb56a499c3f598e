// Stand-in for Unity's UI package (not the real one): Button with interactable and onClick, Image
// with fillAmount.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		readonly List<Action> listeners = new List<Action> ();
		public void AddListener (Action a) { listeners.Add (a); }
		public void Invoke () { foreach (Action a in listeners.ToArray ()) a (); }
	}
}

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public bool interactable = true;
		public Events.UnityEvent onClick = new Events.UnityEvent ();
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1f;
		public Color color = Color.white;
	}
}
