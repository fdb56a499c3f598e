/*
 * Counts whole seconds up to a maximum and then sends "timerFinished" to a caller's object. Call
 * setMaxTime before startTimer. Each tick of the StartCounter coroutine waits one second, adds one
 * and restarts itself until the count reaches the maximum.
 */
using UnityEngine;
using System.Collections;
using System;

public class BGTimer : MonoBehaviour {
	public GameObject counterText;
	public GameObject pauseText;
	public GameObject resumeText;
	public GameObject quitText;
	public GameObject msgText;
	int maxTime;
	int counterValue;
	int focusCounter;
	int pauseCounter;
	DateTime lastMinimize;
	double minimizedSeconds;
	GameObject callBackObj;
	int timerFinishCount;
	// Use this for initialization
	void Start () {
		// Lets the game keep running while the app is out of focus, so the count keeps going.
		Application.runInBackground=true;
	}
	
	// Update is called once per frame
	void Update() {

	}

	public void stopCounter() {

	}

	public void startTimer(GameObject callBack) {
		callBackObj = callBack;
		// Reset so that a restart always counts again from zero.
		counterValue = 0;
		StartCoroutine("StartCounter");
	}

	public void setMaxTime(int max) {
		maxTime=max;
		Debug.Log("Max time"+maxTime);
	
	}
	IEnumerator StartCounter() {
		yield return new WaitForSeconds(1); 
		counterValue = counterValue+1;
		
		// With maxTime 3 the count runs 1, 2 and then 3, so the callback fires after about three
		// seconds; any maxTime of 1 or less fires after the first second.
		if(counterValue<maxTime) {
			Debug.Log("Coounter value "+counterValue);
			StartCoroutine("StartCounter");
		}
		else {
			StopCoroutine("StartCounter");
			Debug.Log("Coounter value timer finished "+counterValue);
			timerFinishCount=1;
			// SendMessage calls any method named timerFinished on the callback object's components
			// and passes 1 as its argument.
			callBackObj.SendMessage("timerFinished", timerFinishCount);
			}
	}
	
}
