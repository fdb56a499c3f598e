// Stand-in for the iTween path editor component (not the real one), written from how the game
// calls it and from its public documentation: a named list of nodes placed in the scene, which
// iTween.MoveTo follows through the "path" key. Enabled paths are kept in a table; GetPath returns
// the nodes of the live path with that name (names compare case-insensitively).
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3> ();

	static List<iTweenPath> paths = new List<iTweenPath> ();

	void OnEnable ()
	{
		if (!paths.Contains (this))
			paths.Add (this);
	}

	void OnDisable ()
	{
		paths.Remove (this);
	}

	public static Vector3[] GetPath (string requestedName)
	{
		paths.RemoveAll (p => p == null);
		for (int i = paths.Count - 1; i >= 0; i--)
			if (string.Equals (paths [i].pathName, requestedName, System.StringComparison.OrdinalIgnoreCase))
				return paths [i].nodes.ToArray ();
		Debug.Log ("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
		return null;
	}
}
