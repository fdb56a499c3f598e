/*
 * Once moveForward is called, the object moves in a repeating line, snapping to StartFrom and then
 * sliding linearly to EndAt over one second.
 */
using UnityEngine;

public class MoveHand : MonoBehaviour {
	
	public GameObject StartFrom,EndAt;
	
	void Start () {
	
	}
	
	public void moveForward(){
		gameObject.transform.position=StartFrom.transform.position;
		startMovement();
	}
	
	void moveBack(){
		moveForward();
	}
	
	void startMovement(){
		// On completion, iTween calls moveBack on this object, which calls moveForward again, so
		// the loop never ends.
		iTween.MoveTo(gameObject, iTween.Hash("x",EndAt.transform.position.x,"y",EndAt.transform.position.y,"easeType", iTween.EaseType.linear,"time",1f,"oncomplete","moveBack","oncompletetarget",transform.gameObject));
	}
	
	void Update () {
	
	}
}
