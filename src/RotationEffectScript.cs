using UnityEngine;

public class RotationEffectScript : MonoBehaviour {

	public string rotationAxis;
	public int rotationValue;

	void Start () {
		rotate1 ();
	}
	
	void Update () {
	
	}
	
	public void rotate1(){
		iTween.RotateTo(gameObject,iTween.Hash(rotationAxis,rotationValue,"time",1f,"oncomplete","rotate2","oncompletetarget",transform.gameObject));		
	}
	
	public void rotate2(){
		iTween.RotateTo(gameObject,iTween.Hash(rotationAxis,-rotationValue,"time",1f,"oncomplete","rotate1","oncompletetarget",transform.gameObject));	
	}
}
