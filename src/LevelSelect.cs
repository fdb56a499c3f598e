/*
 * Drives the level-select menu. On start it disables buttons beyond the furthest unlocked level
 * stored in PlayerPrefs, and it may show an interstitial ad. Choosing a level saves progress and
 * shows the loading screen. After three seconds it loads the gameplay scene asynchronously, while
 * Update copies the load progress into the fill bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Script for LevelSelectMenu
/// </summary>

public class LevelSelect : MonoBehaviour
{
	public GameObject Load_Screen;

    public bool Locked;

	/// <summary>
	/// Set only by LevelStart; while it is null, Update leaves the fill bar untouched.
	/// </summary>
	AsyncOperation async;
	public Image FillBar;

	[Header("Level Buttons")]
	public List<Button> LevelButtons = new List<Button>();

	void Start()
	{
		FillBar.fillAmount = 0.0f;
		Time.timeScale = 1.0f;
        LevelStatus();

        if (PlayerPrefsX.GetBool("REMOVEADS_LOCKED") == true)
        {
            ConsoliAds.Instance.ShowInterstitial(1);
            ConsoliAds.Instance.LogScreen("LevelSelection");
        }
	}
		
	void Update()
	{
		if(Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape)) 
		{
			Application.LoadLevel(1);
		}

		if(async != null)
		{
			FillBar.fillAmount = async.progress;
		
			// Loading progress stalls at 0.9 while the scene activates, so the bar is shown as
			// full from that point.
			if(async.progress >= 0.9f)
			{
				FillBar.fillAmount = 1.0f;
			}
		}
	}

	void LevelStatus()
    {
		int unlocked = LevelsUnlocked();
		for (int i = 0; i < LevelButtons.Count; i++)
        {
			// Buttons are numbered from zero, so with 3 unlocked, buttons 0 to 2 stay usable; none
			// is ever re-enabled here.
			if (i >= unlocked)
			{
				LevelButtons[i].interactable = false;
			}
		}
	}

	// The days opened so far: replaying an earlier day lowers CURRENT_LEVEL, not LEVELS_UNLOCKED.
	int LevelsUnlocked()
	{
		return Mathf.Max(PlayerPrefs.GetInt("CURRENT_LEVEL"), PlayerPrefs.GetInt("LEVELS_UNLOCKED"));
	}

	public void PlayLevel(int level)
    {
		// Saves the maximum before CURRENT_LEVEL is overwritten, so replaying level 2 after
		// reaching 5 keeps 5 unlocked.
		PlayerPrefs.SetInt("LEVELS_UNLOCKED", LevelsUnlocked());
		PlayerPrefs.SetInt("CURRENT_LEVEL", level);
		Load_Screen.SetActive(true);
		StartCoroutine(AdWait());
    }

	IEnumerator AdWait()
    {
        yield return new WaitForSeconds(3.0f);
        StartCoroutine(LevelStart());
    }

	IEnumerator LevelStart()
	{
		async = Application.LoadLevelAsync("GamePlayNew");
		yield return async;

	}

	public void BackBtn()
	{
		// Returns to the scene one build index before this one.
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
	}
		
	public void GameQuit()
	{
		Application.Quit();
	}	

	public void LoadStoreScene()
    {
		SceneManager.LoadScene("NewStoreScene");
    }

	public void LoadMenu()
    {
		SceneManager.LoadScene("MainMenu");
    }
}
