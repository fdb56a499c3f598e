using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The project's start code: what a Unity scene file would hand the scripts, made in plain code.
// Small helpers shared by the scene setups; art is a blank placeholder named after its sprite.
public static class SceneKit
{
	public static GameObject Obj (string name, float x, float y, GameObject parent = null)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, 0f);
		return go;
	}

	public static GameObject Sprite (string name, string sprite, float x, float y, int order, GameObject parent = null)
	{
		GameObject go = Obj (name, x, y, parent);
		tk2dSprite s = go.AddComponent<tk2dSprite> ();
		s.SetSprite (sprite);
		s.SortingOrder = order;
		return go;
	}

	public static GameObject Button (string name, string sprite, float x, float y, GameObject target, string message, GameObject parent = null)
	{
		GameObject go = Sprite (name, sprite, x, y, (int)GameManager.SortingOrder.UI, parent);
		go.AddComponent<BoxCollider> ();
		tk2dButton b = go.AddComponent<tk2dButton> ();
		b.targetObject = target;
		b.messageName = message;
		return go;
	}

	public static GameObject Text (string name, string text, float x, float y, GameObject parent = null)
	{
		GameObject go = Obj (name, x, y, parent);
		go.AddComponent<MeshRenderer> ();
		go.AddComponent<TextMesh> ().text = text;
		return go;
	}

	public static BoxCollider Box (GameObject go, float w, float h)
	{
		BoxCollider box = go.GetComponent<BoxCollider> ();
		if (box == null)
			box = go.AddComponent<BoxCollider> ();
		box.size = new Vector3 (w, h, 1f);
		return box;
	}

	public static GameObject Sound (string name, GameObject parent = null)
	{
		GameObject go = Obj (name, 0f, 0f, parent);
		go.AddComponent<AudioSource> ();
		return go;
	}

	public static GameObject Particles (string name, float x, float y, GameObject parent = null)
	{
		GameObject go = Obj (name, x, y, parent);
		go.AddComponent<ParticleSystem> ();
		return go;
	}

	public static GameObject Path (string name, params Vector3[] nodes)
	{
		GameObject go = new GameObject ("Path " + name);
		iTweenPath path = go.AddComponent<iTweenPath> ();
		path.pathName = name;
		path.nodes = new System.Collections.Generic.List<Vector3> (nodes);
		return go;
	}

	public static GameObject Camera ()
	{
		GameObject go = new GameObject ("Main Camera");
		go.tag = "MainCamera";
		go.AddComponent<UnityEngine.Camera> ();
		return go;
	}

	// "GameDialog" with DialogScript and its parts, parked off screen where DialogScript parks it.
	// Each button sends the DialogScript method its name implies; the level complete dialog writes
	// the coins earned, the bonus and the total into the three children of "texts".
	public static GameObject Dialog ()
	{
		GameObject dialog = Sprite ("GameDialog", "dialog_shade", -11f, 0f, (int)GameManager.SortingOrder.Dialogs);
		DialogScript d = dialog.AddComponent<DialogScript> ();
		d.bg = Sprite ("bg", "DialogBox_Large", 0f, 0f, 21, dialog);
		d.icon = Sprite ("icon", "supaCoinsIcon", 1.3f, -0.5f, 22, dialog);
		d.title = Sprite ("title", "RateUs_title", 0f, 1.8f, 22, dialog);
		d.text = Sprite ("text", "levelComplete_title", 0f, 1.8f, 22, dialog);
		d.button1 = Button ("button1", "gp_yes_btn", -1.46f, -1.36f, dialog, "button1Pressed", dialog);
		d.button2 = Button ("button2", "gp_continue_btn", 0f, -1.36f, dialog, "button2Pressed", dialog);
		d.button2.AddComponent<punchScaleEffect> ();
		d.button3 = Button ("button3", "gp_no_btn", 1.46f, -1.36f, dialog, "button3Pressed", dialog);
		d.button4 = Button ("button4", "gp_forwaord _btn", 2.92f, -1.36f, dialog, "button4Pressed", dialog);
		d.closeBtn = Button ("closeBtn", "close_btn", 2f, 1.06f, dialog, "closeBtnPressed", dialog);
		d.writtenText = Text ("writtenText", "", 0f, 0.3f, dialog);
		d.texts = Obj ("texts", 0f, 0f, dialog);
		Text ("coinsEarned", "0", 0.8f, 0.6f, d.texts);
		Text ("coinsBonus", "0", 0.8f, 0f, d.texts);
		Text ("coinsTotal", "0", 0.8f, -0.6f, d.texts);
		return dialog;
	}

	// Sets an inspector field that the script keeps private ([SerializeField]), as a scene file does.
	public static void SetField (object script, string field, object value)
	{
		script.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue (script, value);
	}

	// A UI button whose On Click list holds the given call.
	public static Button UIButton (string name, float x, float y, Action onClick, GameObject parent = null)
	{
		Button b = Obj (name, x, y, parent).AddComponent<Button> ();
		b.onClick.AddListener (onClick);
		return b;
	}
}
