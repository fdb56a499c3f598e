using CaptureAndSaveLib;
using UnityEngine;

// The prompts of the gameplay scene (see GameplaySetup; its game dialog is SceneKit.Dialog): the
// rating, exit and rewarded-video prompts with their DialogButtons, and the screenshot object.
public static partial class GameplaySetup
{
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
