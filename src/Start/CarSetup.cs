using UnityEngine;

// Fills the scene of the build list (see BuildList): the delivery car. It waits off screen to the
// left; CarScene drives it in to x 1.42 with the current rack on its back, then shows the dialog.
public static class CarSetup
{
	public static void Build ()
	{
		SceneKit.Camera ();
		SceneKit.Obj ("tk2dCamera", 0f, 0f).AddComponent<tk2dCamera> ();

		SceneKit.Obj ("CarScene", 0f, 0f).AddComponent<CarScene> ();

		GameObject car = SceneKit.Sprite ("Car", "car", -5f, -0.5f, 4);
		SceneKit.Sprite ("RearTyre", "tyre", -1.3f, -0.75f, 6, car);
		SceneKit.Sprite ("FrontTyre", "tyre", 1.1f, -0.75f, 6, car);
		SceneKit.Sprite ("Rack", "Shampoo_Rack_InCar", -1.1f, 0.35f, 5, car);
		SceneKit.Particles ("Glow", -1.1f, 0.35f, car);
		SceneKit.Particles ("Sparkles", -1.1f, 0.35f, car);

		SceneKit.Sound ("engineSound");
		SceneKit.Sound ("brakeSound");
		SceneKit.Sound ("dialogAppearSound");

		SceneKit.Dialog ();
	}
}
