/*
 * The patience bar's timer. CustomerBO adds it to the bar and sets its customer. While running it
 * counts the patience left down from GameManager.PATIENCE_TIME on scaled time, so a paused game
 * (timeScale 0) stops it, and shrinks the bar to the share left. As patience falls it tells the
 * customer its mood through patienceLevelChanged: smile at two thirds, sad at one third, angry at
 * one sixth. When nothing is left it calls customer.timerFinished(), once: only resetTimer gives
 * patience back.
 */
using UnityEngine;

public class TimerScript : MonoBehaviour {

	public CustomerBO customer;
	/// <summary>
	/// Seconds of patience left.
	/// </summary>
	float timeLeft;
	bool isRunning;
	/// <summary>
	/// The mood last told to the customer, so each change is told once.
	/// </summary>
	string mood;
	/// <summary>
	/// The bar's height at full patience.
	/// </summary>
	float fullHeight;

	void Awake () {
		timeLeft = GameManager.Instance.PATIENCE_TIME;
	}

	void Start () {
		// CustomerBO sizes the bar after adding this timer, so the full size is read here.
		fullHeight = transform.localScale.y;
	}

	void Update () {
		// A spent timer started again (the game resumed after a rewarded video) stays spent.
		if (!isRunning || timeLeft <= 0)
			return;
		timeLeft -= Time.deltaTime;
		if (timeLeft < 0)
			timeLeft = 0;
		float share = timeLeft / GameManager.Instance.PATIENCE_TIME;
		transform.localScale = new Vector3 (transform.localScale.x, fullHeight * share, transform.localScale.z);
		if (share <= 1f / 6f) {
			moodChanged ("CUSTOMER_EXP_ANGRY");
		}
		else if (share <= 1f / 3f) {
			moodChanged ("CUSTOMER_EXP_SAD");
		}
		else if (share <= 2f / 3f) {
			moodChanged ("CUSTOMER_EXP_SMILE");
		}
		if (timeLeft <= 0) {
			isRunning = false;
			customer.timerFinished ();
		}
	}

	void moodChanged (string level) {
		if (mood != level) {
			mood = level;
			customer.patienceLevelChanged (level);
		}
	}

	public void startTimer () {
		isRunning = true;
	}

	public void stopTimer () {
		isRunning = false;
	}

	/// <summary>
	/// Gives back full patience; the bar grows back on the next frame that the timer runs.
	/// </summary>
	public void resetTimer () {
		timeLeft = GameManager.Instance.PATIENCE_TIME;
		mood = null;
	}

	/// <summary>
	/// Whole seconds left, rounded up, so it reads 0 only once patience has run out.
	/// </summary>
	public int getTime () {
		return (int)Mathf.Ceil (timeLeft);
	}
}
