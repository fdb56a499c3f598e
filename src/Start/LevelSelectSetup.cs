using UnityEngine;
using UnityEngine.UI;

// Fills the scene of the build list (see BuildList): the 40 day buttons, each playing its day, the
// loading screen with its fill bar, and the back, store, menu and quit buttons.
public static class LevelSelectSetup
{
	public static void Build ()
	{
		SceneKit.Camera ();
		SceneKit.Sprite ("background", "levelselect_bg", 0f, 0f, (int)GameManager.SortingOrder.Background);

		GameObject holder = SceneKit.Obj ("LevelSelect", 0f, 0f);
		LevelSelect select = holder.AddComponent<LevelSelect> ();

		GameObject levels = SceneKit.Obj ("Levels", 0f, 0f);
		for (int i = 0; i < 40; i++) {
			int level = i + 1;
			select.LevelButtons.Add (SceneKit.UIButton ("Level" + level, -1.6f + 0.8f * (i % 5), 2.8f - 0.75f * (i / 5), () => select.PlayLevel (level), levels));
		}

		SceneKit.UIButton ("BackBtn", -1.9f, 3.6f, select.BackBtn);
		SceneKit.UIButton ("StoreBtn", 1.9f, 3.6f, select.LoadStoreScene);
		SceneKit.UIButton ("MenuBtn", -1f, -3.5f, select.LoadMenu);
		SceneKit.UIButton ("QuitBtn", 1f, -3.5f, select.GameQuit);

		select.Load_Screen = SceneKit.Obj ("LoadingScreen", 0f, 0f);
		select.FillBar = SceneKit.Obj ("FillBar", 0f, -1f, select.Load_Screen).AddComponent<Image> ();
		select.Load_Screen.SetActive (false);
	}
}
