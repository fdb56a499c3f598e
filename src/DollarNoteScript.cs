/*
 * Until its first hit, each frame checks whether this note overlaps the collider named "Col_" plus
 * its own name, then plays a sound and tells LevelManager with moneyPlaced.
 */
using UnityEngine;

[RequireComponent(typeof(Drag))]
public class DollarNoteScript : MonoBehaviour {

	bool isCollided;


	void Start () {
		isCollided = false;
	}
	void Update () {
		if(!isCollided){
			if(gameObject.GetComponent<Collider>().bounds.Intersects(GameObject.Find("Col_"+gameObject.name).GetComponent<Collider>().bounds))
			{
				isCollided = true;
				GameObject.Find("Btn_sound1").GetComponent<AudioSource>().Play();
				GameObject.Find("LevelManager").SendMessage("moneyPlaced", gameObject);
			}
		}
	}

}
