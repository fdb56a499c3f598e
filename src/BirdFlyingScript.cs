/*
 * Loops one bird across the screen. Each cycle loads the "bird" resource and picks a random
 * direction. It tweens the bird linearly between the two points over five seconds. After a random
 * wait it destroys the bird and spawns the next.
 */
using UnityEngine;
using System.Collections;

public class BirdFlyingScript : MonoBehaviour {

	public GameObject leftPoint;
	public GameObject rightPoint;
	GameObject go;
	int currentBird;
	
	void Start(){
		instantiate ();
	}
	
	void Update () {}
	
	void instantiate(){
		go = Instantiate(Resources.Load ("bird")) as GameObject;
		go.GetComponent<Renderer>().sortingOrder = 1;
		// Random.Range with int bounds excludes the upper bound, so this gives 1 or 2, an even
		// chance for each direction.
		int randomValue = Random.Range (1,3);
		if (randomValue == 1) {
			go.tag = "TowardRight";
			go.GetComponent<tk2dSprite>().FlipX = false;
			go.transform.position = leftPoint.transform.position;
		} else {
			go.tag = "TowardLeft";
			go.GetComponent<tk2dSprite>().FlipX = true;
			go.transform.position = rightPoint.transform.position;
		}
		StartCoroutine (showFlying ());
	}
	
	IEnumerator showFlying(){
		if (go.tag == "TowardLeft") {
			go.transform.position = rightPoint.transform.position;
			iTween.MoveTo (go, iTween.Hash ("x", leftPoint.transform.position.x, "y",leftPoint.transform.position.y, "time", 5f,"easeType", iTween.EaseType.linear));
		}
		if (go.tag == "TowardRight") {
			go.transform.position = leftPoint.transform.position;
			iTween.MoveTo (go, iTween.Hash ("position",rightPoint.transform.position, "time", 5f,"easeType", iTween.EaseType.linear));
		}
		// Whole-second wait of 5 to 11 s, so the bird may rest at its end point for up to 6 s
		// after its 5 s flight.
		yield return new WaitForSeconds (Random.Range (5, 12));
		Destroy (go);
		instantiate ();
	}
}
