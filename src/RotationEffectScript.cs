/*
 * Rocks this object from Start. It rotates to +rotationValue on the named axis over one second,
 * then to -rotationValue, with each tween's completion starting the other.
 */
using UnityEngine;

public class RotationEffectScript : MonoBehaviour {

	/// <summary>
	/// Used directly as the iTween hash key, so it must name an axis that RotateTo reads, such as
	/// x, y or z.
	/// </summary>
	public string rotationAxis;
	public int rotationValue;

	void Start () {
		rotateForward ();
	}
	
	void Update () {
	
	}
	
	public void rotateForward(){
		iTween.RotateTo(gameObject,iTween.Hash(rotationAxis,rotationValue,"time",1f,"oncomplete","rotateBackward","oncompletetarget",transform.gameObject));		
	}
	
	public void rotateBackward(){
		iTween.RotateTo(gameObject,iTween.Hash(rotationAxis,-rotationValue,"time",1f,"oncomplete","rotateForward","oncompletetarget",transform.gameObject));	
	}
}
