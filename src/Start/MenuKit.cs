using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Helpers for the start code of the menu scenes (splash, main menu, level select), beside SceneKit.
public static class MenuKit
{
	// Sets an inspector field that the script keeps private ([SerializeField]), as a scene file does.
	public static void SetField (object script, string field, object value)
	{
		script.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue (script, value);
	}

	// A UI button whose On Click list holds the given call.
	public static Button UIButton (string name, float x, float y, Action onClick, GameObject parent = null)
	{
		Button b = SceneKit.Obj (name, x, y, parent).AddComponent<Button> ();
		b.onClick.AddListener (onClick);
		return b;
	}
}
