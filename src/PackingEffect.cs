/*
 * Animates packing an item. showPackingEffect shrinks and spins the item while moving it to the
 * bag's first child. packEffectContinues then moves it to the second child, hides it, plays a
 * sound and sends itemPacked to LevelManager.
 */
using UnityEngine;
using System.Collections;

public class PackingEffect : MonoBehaviour {
	
	private GameObject item,bag;
	
	void Start () {
	}
	
	void Update () {
	}
	
	public void showPackingEffect(GameObject item,GameObject bag){
		// The item and bag are kept in fields because the continuation runs later and receives no
		// arguments.
		this.item=item;
		this.bag=bag; 
		iTween.ScaleTo(item,iTween.Hash("x",0.5f,"y",0.5f,"time",3.1f));
		iTween.RotateBy(item,iTween.Hash("z" ,-2f,"time",5.1f,"loopType",iTween.LoopType.none));	
		iTween.MoveTo(item,iTween.Hash("position",bag.transform.GetChild(0).position,"time",0.5f,"easeType",iTween.EaseType.linear,"oncomplete","packEffectContinues"));	
	}
	
	IEnumerator packEffectContinues(){
		iTween.MoveTo(item,iTween.Hash("position",bag.transform.GetChild(1).position,"time",0.5f,"easeType",iTween.EaseType.linear,"oncomplete",""));	
		yield return new WaitForSeconds(0.4f); 
		item.SetActive(false);		
		GameObject.Find("gameplay_taskfinish_sparkle (3)").GetComponent<AudioSource>().Play();

		GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().SendMessage("itemPacked");
	}
}
