/*
 * Starts an endless linear ping-pong scale on the configured axis toward scaleVal.
 */
using UnityEngine;

public class ScaleEffectScript : MonoBehaviour {

	public string axis;

	public float scaleVal;

	void Start () {
		iTween.ScaleTo(gameObject,iTween.Hash(axis,scaleVal,"loopType",iTween.LoopType.pingPong,"speed",0.1f,"easeType",iTween.EaseType.linear));
	}
	
}
