/*
 * Plays a studio splash: the object springs up from zero scale, two leaf sprites then appear and
 * bounce into place, and the next scene in build order loads. Start sets off the scale tween and
 * the coroutine together, so the coroutine's first wait of `time` lines up with the end of the
 * scale-in only when `delay` is zero.
 */
using UnityEngine;

public class Telsafen2D_Splash : MonoBehaviour
{
    [SerializeField]
    iTween.EaseType easeType;
    [SerializeField]
    float delay;
    [SerializeField]
    float time=1;
	
	void Start ()
	{
		
        iTween.ScaleFrom(this.gameObject, iTween.Hash("x", 0, "y", 0, "easeType", easeType, "time", time, "delay", delay));
       StartCoroutine(Leaf_Animation());
	}
	System.Collections.IEnumerator Leaf_Animation()
	{
		yield return new WaitForSeconds(time);
		// The leaves must exist in the scene with their renderers off, because they are only
		// revealed here after the scale-in.
		GameObject.Find("leaf_2").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("leaf_1").GetComponent<SpriteRenderer>().enabled = true;
		iTween.MoveTo(GameObject.Find("leaf_2"), iTween.Hash("time",0.35,"x",-0.496f,"y",1.784f, "easetype", iTween.EaseType.easeInOutBounce));
		iTween.MoveTo(GameObject.Find("leaf_1"), iTween.Hash("time",0.7f,"x",-0.246f,"y",1.574f, "easetype", iTween.EaseType.easeInOutBounce));
		
		yield return new WaitForSeconds(1);
		// Loads the scene whose build index follows this one, so the splash must sit just before
		// the game scene in build settings.
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
