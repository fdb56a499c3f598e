/*
 * If this object is one of three named tools, hides its paired button's renderer and shows the
 * tool's own renderer.
 */
using UnityEngine;

public class ButtonToolToggle : MonoBehaviour {
	
	GameObject tool;
	GameObject toolBtn;
	// Use this for initialization
	void Start () {

		if(gameObject == GameObject.Find("ShowerTool")){
			tool=GameObject.Find ("ShowerTool");
			toolBtn = GameObject.Find ("showerBtn");
		}
		
		if(gameObject == GameObject.Find("DustRemoverTool")){
			tool=GameObject.Find ("DustRemoverTool");
			toolBtn = GameObject.Find ("DustRemoverBtnObject");
		}
		
		if(gameObject == GameObject.Find("shinerTool")){
			tool=GameObject.Find ("shinerTool");
			toolBtn = GameObject.Find ("shinerBtnObject");
		}

		// This object must be one of the three tools above; otherwise tool and toolBtn are still
		// null here.
		toolBtn.GetComponent<tk2dSprite>().GetComponent<Renderer>().enabled = false;
		tool.GetComponent<tk2dSprite>().GetComponent<Renderer>().enabled = true;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
