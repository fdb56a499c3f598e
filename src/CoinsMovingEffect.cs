/*
 * Makes a coin wobble: it tilts 10 degrees, then iTween rocks its z rotation toward -3 and pulses
 * its scale to 1.25, both looping ping-pong.
 */
using UnityEngine;

public class CoinsMovingeffect : MonoBehaviour {
	
	void Start () {
	 transform.Rotate(new Vector3(0,0,10));	
	 iTween.RotateTo(this.gameObject,iTween.Hash("z",-3f,"loopType",iTween.LoopType.pingPong,"speed",45f,"easeType",iTween.EaseType.linear));
	 iTween.ScaleTo(gameObject,iTween.Hash("x",1.25f,"y",1.25f,"loopType",iTween.LoopType.pingPong,"time",0.7f,"easeType",iTween.EaseType.linear));  
	}
	
	void myFunc(){
		Debug.Log("My Func Called");
	}
	
}
