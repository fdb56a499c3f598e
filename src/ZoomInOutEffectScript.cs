using UnityEngine;
using System.Collections;

public class ZoomInOutEffectScript : MonoBehaviour {

	public float x;
	public float y;
	public float time;

	// Use this for initialization
	void Start () {
		StartCoroutine (fun1());		
	}

	// Update is called once per frame
	void Update () {

	}

	IEnumerator fun1()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x",(1+x),"y",(1-y), "time",time, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds(time);
		StartCoroutine (fun2());		
	}

	IEnumerator fun2()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x",(1-x),"y",(1+y), "time",time, "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds(time);
		StartCoroutine (fun1());		
	}
}
