/*
 * Each frame, watches for the dragged item to overlap toCollideWith. On the first overlap it
 * clears the item-value flag, plays the placement sound, hides the direction hand and price tag,
 * and hands off to PackingEffect. It then removes itself and Drag, so the item can no longer be
 * moved.
 */
using UnityEngine;

[RequireComponent(typeof(Drag))]
public class ItemPackedScript : MonoBehaviour {

	public GameObject toCollideWith;
	bool isCollided;
	public GameObject text;

	void Start () {
		isCollided = false;
	}

	void Update () {
		// The bounds test runs before the isCollided check, so the overlap is computed every frame
		// until this component is destroyed.
		if(gameObject.GetComponent<Collider>().bounds.Intersects(toCollideWith.GetComponent<Collider>().bounds)&&!isCollided){
			GameManager.Instance.isItemValueEntered = false;
			GameObject.Find("gameplay_item_placement").GetComponent<AudioSource>().Play();
			isCollided = true;
			GameObject.Find("Directionhand").GetComponent<Renderer>().enabled = false;
			iTween.Stop(GameObject.Find("Directionhand"));
			GameObject.Find("PriceTag").GetComponent<Renderer>().enabled = false;
			GameObject.Find("price").GetComponent<Renderer>().enabled = false;

			GameObject.Find("PriceTag").transform.parent = GameObject.Find("Shelves").transform;
			gameObject.AddComponent<PackingEffect>().showPackingEffect(gameObject, toCollideWith);
			Debug.Log("Hiding PriceTag");
			Destroy(gameObject.GetComponent<ItemPackedScript>());
			Destroy(gameObject.GetComponent<Drag>());
		}

	}

	/// <summary>
	/// Tweens the item to the position of toCollideWith's second child over 0.5 seconds, then calls
	/// animationComplete.
	/// </summary>
	void itemAnimation(){
		iTween.MoveTo(gameObject, iTween.Hash("x", toCollideWith.transform.GetChild(1).position.x, 
		                                      "y", toCollideWith.transform.GetChild(1).position.y, "time", 0.5, "easeType", iTween.EaseType.linear, "oncomplete", "animationComplete"));
	}

	/// <summary>
	/// Tells LevelManager with itemPacked that packing has finished.
	/// </summary>
	void animationComplete(){
		GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().SendMessage("itemPacked");
		
	}
}
