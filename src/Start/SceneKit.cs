using UnityEngine;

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
}
