/*
 * Runs the main menu scene. Start resets time scale, counts launches to decide when to show the
 * rate-us dialog, sets up banner and interstitial ads, and slides the menu art in. Button handlers
 * either load another scene by build index or open a dialog. While a dialog is open,
 * enableMenu(false) turns the menu buttons off, and the exit handlers turn them back on. Quit and
 * pause store a timestamp that Start reads back on the next launch.
 */
using UnityEngine;
using System.Collections;
using System;

public class MainMenuScript : MonoBehaviour
{

	/// <summary>
	/// Shows the exit dialog only once per opening. exitYesButtonPressed and exitNoButtonPressed
	/// reset it to false, so the back key cannot stack more dialogs or replay the pop-up sound
	/// while one is open.
	/// </summary>
	GameObject tray1, tray2, box;
	
	bool isExitDialogShown = false;

	void Start ()
	{
		// WaitForSeconds uses scaled time. If time scale were left at 0, the coroutines started
		// below would never resume.
		Time.timeScale = 1.0f;
		isExitDialogShown = false;
		// The stored launch count is read and incremented on every visit to this scene. It is
		// reset to 0 whenever the rate dialog is scheduled.
		int counter = PlayerPrefs.GetInt ("NO_OF_TIMES_PLAYED", 0) + 1;
		PlayerPrefs.SetInt ("NO_OF_TIMES_PLAYED", counter);

		// Puts the sparkles on sorting order 9, so they draw above sprites with lower orders in
		// the same layer.
		GameObject.Find ("Sparkles").GetComponent<Renderer> ().sortingOrder = 9;	

		// RATING_RESPONSE picks the launch that triggers the dialog, with a default of 2 when
		// unset. A value of 1 waits for launch 10, 2 for launch 3, and 3 for launch 6. For
		// example, on a fresh install the count reaches 3 on the third visit, the dialog is queued
		// and the count drops to 0. Only an exact match fires, so any other value never shows the
		// dialog.
		if (PlayerPrefs.GetInt ("RATING_RESPONSE", 2) == 1 && counter == 10) {
			StartCoroutine (ShowRateUsDialog ());
			PlayerPrefs.SetInt ("NO_OF_TIMES_PLAYED", 0);
		} else if (PlayerPrefs.GetInt ("RATING_RESPONSE", 2) == 2 && counter == 3) {
			StartCoroutine (ShowRateUsDialog ());
			PlayerPrefs.SetInt ("NO_OF_TIMES_PLAYED", 0);
		} else if (PlayerPrefs.GetInt ("RATING_RESPONSE", 2) == 3 && counter == 6) {
			StartCoroutine (ShowRateUsDialog ());
			PlayerPrefs.SetInt ("NO_OF_TIMES_PLAYED", 0);
		}
		
		// Ads are hidden first and shown again only when the REMOVEADS_LOCKED flag is true.
		ConsoliAds.Instance.hideAds = true;
		ConsoliAds.Instance.HideBanner ();
		ConsoliAds.Instance.LogScreen ("On Main Menu");

		if (PlayerPrefsX.GetBool ("REMOVEADS_LOCKED")) {
			ConsoliAds.Instance.ShowInterstitial(0);
			ConsoliAds.Instance.ShowBanner(0);

			ConsoliAds.Instance.hideAds = false;
			Debug.Log ("Show Add and Banner in Main menu");
		}

		StartCoroutine (showMainMenuUI ());

		// The stored string is written in yyyy-MM-dd HH:mm:ss by the quit and pause handlers. When
		// it is missing or malformed, TryParse returns false and leaves dateTime at
		// DateTime.MinValue.
		string strLastDate = PlayerPrefs.GetString ("PREF_LAST_MINIMIZED");
		Debug.LogError ("......... LAST DATE " + strLastDate);

		DateTime dateTime;
		DateTime.TryParse (strLastDate, out dateTime);

		GameManager.Instance.comingFromScene = GameManager.SceneName.MainMenu;
	}

	void playBtnPressed ()
	{
		// On the first press, the flag is set and the level screen loads right away. Later presses
		// first play the slide-out animation in showRemainingMenu, which loads the same scene when
		// it ends.
		if (!PlayerPrefsX.GetBool ("isNotFirstTime", false)) {
			PlayerPrefsX.SetBool ("isNotFirstTime", true);
			GameManager.Instance.comingFromScene = GameManager.SceneName.MainMenu;
			Application.LoadLevel ((int)SceneIndex.LEVEL_SCREEN);
		} else {
			StartCoroutine (showRemainingMenu ());
		}

		// Application.LoadLevel finishes at the end of the frame, so this logging call still runs
		// after the scene change is requested.
		ConsoliAds.Instance.LogScreen ("Play Button Clicked");
	}

	void restartGameBtnPressed ()
	{
		// The menu buttons are turned off while the restart dialog is up.
		enableMenu (false);
		GameObject.Find ("GameDialog").GetComponent<DialogScript> ().showDialog (DialogScript.DialogType.RestartGameDialog);
	}

	public void resetAllPreferences ()
	{
		gameObject.GetComponent<LockInApps> ().resetAllValues ();
		Application.LoadLevel ((int)SceneIndex.LEVEL_SCREEN);
	}
	
	void Update ()
	{		
		//Show the exit dialog if back button pressed on android
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// The flag guards against repeated Escape presses while the dialog is already open.
			if (!isExitDialogShown) {
				isExitDialogShown = true;
				GameObject.Find ("POP UP - 01").GetComponent<AudioSource> ().Play ();
				enableMenu (false);
				GameObject.Find ("GameDialog").GetComponent<DialogScript> ().showDialog (DialogScript.DialogType.ExitDialog);
			}
		}		
	}

	void exitBtnPressed ()
	{
		isExitDialogShown = true;
		GameObject.Find ("POP UP - 01").GetComponent<AudioSource> ().Play ();
		enableMenu (false);
		GameObject.Find ("GameDialog").GetComponent<DialogScript> ().showDialog (DialogScript.DialogType.ExitDialog);
	}

	IEnumerator showMainMenuUI ()
	{
		// The two waits add up to a 0.4 second delay before the boy slides in to x = -0.89 over
		// 0.4 seconds.
		yield return new WaitForSeconds (0.3f);
		yield return new WaitForSeconds (0.1f);
		iTween.MoveTo (GameObject.Find ("boy"), iTween.Hash ("x", -0.89f, "time", 0.4f, "easeType", iTween.EaseType.easeInOutBack));
		GameObject.Find ("gameplay_item_popin-out2 (1)").GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// Staggered exit. At 0.2 s the boy slides off to x = -7.44. At 0.4 s the girl and the title
	/// move and the play button is hidden and disabled, so it cannot be pressed twice. At 0.9 s the
	/// level screen loads, once the 0.5 second tweens have finished.
	/// </summary>
	IEnumerator showRemainingMenu ()
	{
		yield return new WaitForSeconds (0.2f);
		iTween.MoveTo (GameObject.Find ("boy"), iTween.Hash ("x", -7.44f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutBack));
		GameObject.Find ("gameplay_item_popin-out2 (1)").GetComponent<AudioSource> ().Play ();

		yield return new WaitForSeconds (0.2f);
	
		iTween.MoveTo (GameObject.Find ("Girl"), iTween.Hash ("x", -6.94f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutBack));
		GameObject.Find ("gameplay_item_popin-out2 (1)").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("BUTTON (1)").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("Maintitle"), iTween.Hash ("x", 2.2f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutBack));
		GameObject.Find ("playBtn").GetComponent<Renderer> ().enabled = false;
		GameObject.Find ("playBtn").GetComponent<tk2dButton> ().enabled = false;

		yield return new WaitForSeconds (0.5f);		
		Application.LoadLevel ((int)SceneIndex.LEVEL_SCREEN);
	}

	void continueBtnPressed ()
	{
		GameManager.Instance.comingFromScene = GameManager.SceneName.MainMenu;
		// Loads by raw build index 3 instead of a SceneIndex value, so this handler depends on the
		// order of the build settings.
		Application.LoadLevel(3);

		ConsoliAds.Instance.LogScreen ("Play Button Clicked");
	}

	void storeButtonPressed ()
	{
		ConsoliAds.Instance.LogScreen ("Store Btn Button Clicked");
		GameManager.Instance.comingFromScene = GameManager.SceneName.MainMenu;
		Application.LoadLevel (4);

	}

	public void removeAdsButtonPressed () {
		ConsoliAds.Instance.LogScreen ("Remove Ads Button Clicked");
		Debug.Log ("Remove Ads button pressed");

		// Buys the first entry of SoomlaCore.goods, so the remove-ads purchase depends on the
		// order of that list.
		Soomla.Store.StoreInventory.BuyItem (Soomla.SoomlaCore.goods [0].ItemId);
	}

	public void moreGamesButtonPressed ()
	{
		ConsoliAds.Instance.LogScreen ("More Fun Button Clicked");
		Application.OpenURL (ConsoliAds.Instance.MoreFunURL ());
	}

	public void exitYesButtonPressed ()
	{
		Debug.Log ("Exit Yes");
		ConsoliAds.Instance.LogScreen ("Exit Button Pressed");
		isExitDialogShown = false;
		GameObject.Find ("POP UP - 01").GetComponent<AudioSource> ().Play ();
		enableMenu (true);
		// The menu is re-enabled before quitting, and Application.Quit has no effect in the
		// editor.
		Application.Quit ();
	}

	public void exitNoButtonPressed ()
	{
		Debug.Log ("Exit No");
		isExitDialogShown = false;
		GameObject.Find ("POP UP - 01").GetComponent<AudioSource> ().Play ();
		enableMenu (true);
	}

	/// <summary>
	/// Each of the five buttons has both its tk2dButton and its BoxCollider toggled, so a disabled
	/// button stops handling its own presses and its collider stops taking hits. The buttons are
	/// found by name, so renaming one in the scene breaks this.
	/// </summary>
	public void enableMenu (bool e)
	{		
		GameObject.Find ("moreFun").GetComponent<tk2dButton> ().enabled = (e);
		GameObject.Find ("playBtn").GetComponent<tk2dButton> ().enabled = (e);
		GameObject.Find ("removeAdsBtn").GetComponent<tk2dButton> ().enabled = (e);
		GameObject.Find ("storeBtn").GetComponent<tk2dButton> ().enabled = (e);
		GameObject.Find ("restartGameBtn").GetComponent<tk2dButton> ().enabled = (e);

		GameObject.Find ("moreFun").GetComponent<BoxCollider> ().enabled = (e);
		GameObject.Find ("playBtn").GetComponent<BoxCollider> ().enabled = (e);
		GameObject.Find ("removeAdsBtn").GetComponent<BoxCollider> ().enabled = (e);
		GameObject.Find ("storeBtn").GetComponent<BoxCollider> ().enabled = (e);
		GameObject.Find ("restartGameBtn").GetComponent<BoxCollider> ().enabled = (e);
	}

	public IEnumerator ShowRateUsDialog ()
	{
		// The dialog is shown one second after Start. setFromScene is called before showDialog so
		// the dialog knows which scene opened it.
		yield return new WaitForSeconds (1f);
		GameObject.Find ("GameDialog").GetComponent<DialogScript> ().setFromScene (GameManager.SceneName.MainMenu);
		GameObject.Find ("GameDialog").GetComponent<DialogScript> ().showDialog (DialogScript.DialogType.RateUsDialog);
	}

	public void rateUsBtn ()
	{
		Application.OpenURL (ConsoliAds.Instance.RateUsURL ());
	}

	void OnApplicationQuit ()
	{
		Debug.LogError ("turn manager quit " + DateTime.Now.ToString ("hh:mm:ss"));
		// The sortable 24-hour format is what Start parses back on the next launch.
		PlayerPrefs.SetString ("PREF_LAST_MINIMIZED", DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss"));
	}

	void OnApplicationPause (bool isGamePause)
	{
		// Only the pause transition is recorded. Resuming (false) leaves the stored time
		// unchanged.
		if (isGamePause) {
			Debug.LogError ("turn manager quit " + DateTime.Now.ToString ("hh:mm:ss"));
			PlayerPrefs.SetString ("PREF_LAST_MINIMIZED", DateTime.Now.ToString ("yyyy-MM-dd HH:mm:ss"));
		}
	}
	
}
