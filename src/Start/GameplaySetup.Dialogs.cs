using CaptureAndSaveLib;
using UnityEngine;

// The dialogs of the gameplay scene (see GameplaySetup): the game dialog (pause, level complete,
// game over, power-ups), the rating, exit and rewarded-video prompts with their DialogButtons, and
// the screenshot object.
public static partial class GameplaySetup
{
	// "GameDialog" with DialogScript and its parts, parked off screen until the level manager shows
	// it. Each button sends the DialogScript method its name implies. The level complete dialog
	// writes the coins earned, the bonus and the total into the three children of "texts".
	static void GameDialog ()
	{
		GameObject dialog = SceneKit.Sprite ("GameDialog", "dialog_shade", -12f, 0f, (int)GameManager.SortingOrder.Dialogs);
		DialogScript d = dialog.AddComponent<DialogScript> ();
		d.bg = SceneKit.Sprite ("bg", "DialogBox_Large", 0f, 0f, 21, dialog);
		d.icon = SceneKit.Sprite ("icon", "autoserve2", 1.3f, -0.5f, 22, dialog);
		d.title = SceneKit.Sprite ("title", "RateUs_title", 0f, 1.8f, 22, dialog);
		d.text = SceneKit.Sprite ("text", "levelComplete_title", 0f, 1.8f, 22, dialog);
		d.button1 = SceneKit.Button ("button1", "gp_home_btn", -1.46f, -1.36f, dialog, "button1Pressed", dialog);
		d.button2 = SceneKit.Button ("button2", "gp_continue_btn ", 0f, -1.36f, dialog, "button2Pressed", dialog);
		d.button2.AddComponent<punchScaleEffect> ();
		d.button3 = SceneKit.Button ("button3", "gp_restartr_btn", 1.46f, -1.36f, dialog, "button3Pressed", dialog);
		d.button4 = SceneKit.Button ("button4", "gp_forwaord _btn", 2.92f, -1.36f, dialog, "button4Pressed", dialog);
		d.closeBtn = SceneKit.Button ("closeBtn", "close_btn", 2f, 1.06f, dialog, "closeBtnPressed", dialog);
		d.writtenText = SceneKit.Text ("writtenText", "", 0f, 0.3f, dialog);
		d.texts = SceneKit.Obj ("texts", 0f, 0f, dialog);
		SceneKit.Text ("coinsEarned", "0", 0.8f, 0.6f, d.texts);
		SceneKit.Text ("coinsBonus", "0", 0.8f, 0f, d.texts);
		SceneKit.Text ("coinsTotal", "0", 0.8f, -0.6f, d.texts);
	}

	// The rating, exit and rewarded-video prompts, parked where their own buttons park them. Rating
	// slides in on every fifth start of the scene, the exit prompt on the Back key; nothing in the
	// scene brings the rewarded-video prompt in. A finished video resumes the level manager.
	static void Prompts (GameObject levelManager)
	{
		GameObject rating = Prompt ("RatingDialog", "Rate us!");
		rating.AddComponent<Rating> ();
		DialogButton (rating, "rateUsBtn", -1.2f, "rateUsBtnPress");
		DialogButton (rating, "laterBtn", 0f, "LaterBtnPress");
		DialogButton (rating, "emailBtn", 1.2f, "SendEmailBtnPress");

		GameObject exit = Prompt ("ExitDialog", "Do you really want to exit?");
		exit.AddComponent<ExitDialog> ();
		DialogButton (exit, "yesBtn", -0.8f, "onYesBtnPress");
		DialogButton (exit, "noBtn", 0.8f, "onNoBtnPress");

		GameObject video = Prompt ("RewardedVideoDialog", "Watch a video for 100 coins");
		RewardedVideo rewarded = video.AddComponent<RewardedVideo> ();
		rewarded.TargetObject = levelManager;
		rewarded.onVideoCompeletedMessage = "resumeAfterRewardedAd";
		DialogButton (video, "watchBtn", -0.8f, "onWatchVideoPressed");
		DialogButton (video, "skipBtn", 0.8f, "onSkipButtonPressed");
	}

	// A prompt: its box "bg" holding the "text" the prompt scripts look up.
	static GameObject Prompt (string name, string text)
	{
		GameObject prompt = SceneKit.Obj (name, 500f, 500f);
		GameObject bg = SceneKit.Obj ("bg", 0f, 0f, prompt);
		bg.AddComponent<SpriteRenderer> ().sortingOrder = 50;
		SceneKit.Text ("text", text, 0f, 0.5f, bg);
		return prompt;
	}

	// A button of a prompt: it sends onButtonUp to the prompt when released.
	static void DialogButton (GameObject prompt, string name, float x, string onButtonUp)
	{
		GameObject go = SceneKit.Obj (name, x, -1f, prompt);
		go.AddComponent<SpriteRenderer> ().sortingOrder = 54;
		DialogButton button = go.AddComponent<DialogButton> ();
		button.TargetObject = prompt;
		button.onButtonDown = string.Empty;
		button.onButtonUp = onButtonUp;
	}

	// The screenshot: its button hides itself, the picture is saved, and the phone's answer
	// (screenShotCapture, sent back to "FinalSceneObject") shows the button again.
	static void FinalScene ()
	{
		GameObject final = SceneKit.Obj ("FinalSceneObject", 0f, 0f);
		final.AddComponent<CaptureAndSave> ();
		FSCMainScript script = final.AddComponent<FSCMainScript> ();
		script.btn = SceneKit.Button ("ScreenshotBtn", "camera_btn", -2.1f, 2.9f, final, "CaptureButtonUp");
	}
}
