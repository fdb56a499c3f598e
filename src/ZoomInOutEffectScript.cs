/*
 * Loops a squash-and-stretch on its object. Two coroutines alternately scale it to (1+x, 1-y) and
 * (1-x, 1+y) over time seconds, and each waits out its tween before starting the other, so the
 * cycle never ends on its own.
 */
using UnityEngine;
using System.Collections;

public class ZoomInOutEffectScript : MonoBehaviour {

	public float x;
	public float y;
	public float time;

	// Use this for initialization
	void Start () {
		StartCoroutine (stretchWide());		
	}

	// Update is called once per frame
	void Update () {

	}

	IEnumerator stretchWide()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x",(1+x),"y",(1-y), "time",time, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds(time);
		StartCoroutine (stretchTall());		
	}

	IEnumerator stretchTall()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x",(1-x),"y",(1+y), "time",time, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds(time);
		StartCoroutine (stretchWide());		
	}
}
