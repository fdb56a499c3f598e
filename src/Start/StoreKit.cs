using UnityEngine;

// Helper for the store and car scene setups (StoreSetup, CarSetup): the game dialog both scenes show.
public static class StoreKit
{
	// "GameDialog" with DialogScript and its parts, parked off screen until a dialog shows it.
	// Each button sends the DialogScript method its name implies.
	public static GameObject Dialog ()
	{
		GameObject dialog = SceneKit.Sprite ("GameDialog", "dialog_shade", -12f, 0f, (int)GameManager.SortingOrder.Dialogs);
		DialogScript script = dialog.AddComponent<DialogScript> ();
		script.bg = SceneKit.Sprite ("bg", "DialogBox_Large", 0f, 0f, 21, dialog);
		script.icon = SceneKit.Sprite ("icon", "supaCoinsIcon", 1.3f, 0.7f, 22, dialog);
		script.title = SceneKit.Sprite ("title", "RateUs_title", 0f, 2.2f, 22, dialog);
		script.text = SceneKit.Sprite ("text", "levelComplete_title", 0f, 2f, 22, dialog);
		script.button1 = SceneKit.Button ("button1", "gp_yes_btn", -1.46f, -1.36f, dialog, "button1Pressed", dialog);
		script.button2 = SceneKit.Button ("button2", "GoToStoreBtn", 0f, -1.36f, dialog, "button2Pressed", dialog);
		script.button3 = SceneKit.Button ("button3", "gp_no_btn", 1.46f, -1.36f, dialog, "button3Pressed", dialog);
		script.button4 = SceneKit.Button ("button4", "gp_forwaord _btn", 2.92f, -1.36f, dialog, "button4Pressed", dialog);
		script.closeBtn = SceneKit.Button ("closeBtn", "close_btn", 2f, 1.06f, dialog, "closeBtnPressed", dialog);
		script.writtenText = SceneKit.Text ("writtenText", "", 0f, 0f, dialog);
		script.texts = SceneKit.Obj ("texts", 0f, 0f, dialog);
		return dialog;
	}
}
