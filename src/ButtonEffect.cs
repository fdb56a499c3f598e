/*
 * Sets the button wobbling: it tilts 5 degrees, then ping-pongs its z rotation toward -3 degrees
 * forever.
 */
using UnityEngine;

public class ButtonEffect : MonoBehaviour
{
		void Start ()
		{
				gameObject.transform.Rotate (new Vector3 (0, 0, 5));
				iTween.RotateTo (gameObject, iTween.Hash ("z", -3f, "loopType", iTween.LoopType.pingPong, "speed", 45f, "easeType", iTween.EaseType.linear));
		}
		
		void myFunc ()
		{
				Debug.Log ("My Func Called");
		}
}
