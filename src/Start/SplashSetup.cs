using UnityEngine;

// Fills the scene of the build list (see BuildList): the studio splash, whose leaves wait hidden
// until the logo has sprung up, then the next scene (the main menu) loads.
public static class SplashSetup
{
	public static void Build ()
	{
		SceneKit.Camera ();
		GameObject logo = SceneKit.Obj ("Telsafen2D_Splash", 0f, 0f);
		logo.AddComponent<SpriteRenderer> ();
		SceneKit.SetField (logo.AddComponent<Telsafen2D_Splash> (), "easeType", iTween.EaseType.easeOutElastic);
		Leaf ("leaf_1", -0.246f, 3f);
		Leaf ("leaf_2", -0.496f, 3f);
	}

	static void Leaf (string name, float x, float y)
	{
		SceneKit.Obj (name, x, y).AddComponent<SpriteRenderer> ().enabled = false;
	}
}
