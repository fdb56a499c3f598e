/*
 * Makes a tk2dSprite act as a tap target. Each frame, Update checks whether the left mouse button
 * was released inside the sprite's screen rectangle and, if so, raises TouchDown_Click_Event.
 */
using UnityEngine;
using System;

public class SSButton : MonoBehaviour
{
 
	tk2dSprite sprite;
 
	public event Action TouchDown_Click_Event;
 
	// Texture to display when button is up
	public Sprite texture1;
 
	// Texture to display when button is down
	public Sprite texture2;	
 
	GameObject obj;
	MeshRenderer render;
	iTween.EaseType easeType;
	float speed=10.0f;
	void Start ()
	{
		Debug.Log ("Second");
		sprite = GetComponent<tk2dSprite> ();
	}
 
	void Update ()
	{
		// Y is flipped so the point matches the top-left origin of the rectangle from createRect.
		Vector2 mousePos = new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y);
 
		if (Input.GetMouseButtonDown (0)) {
			if (createRect ().Contains (mousePos)) {
			}
		} else if (Input.GetMouseButtonUp (0)) {
			if (createRect ().Contains (mousePos)) {
				// Checking for null skips the raise when nothing has subscribed.
				if (this.TouchDown_Click_Event != null) {
					this.TouchDown_Click_Event ();
				}
			}
		}
	}
 
	Rect createRect ()
	{ 
		// The rectangle is centred on the object's screen position. The sprite's world bounds are
		// multiplied by 100, passed through Utils.getX or getY, and halved for the offset, with y
		// flipped to a top-left origin.
		return new Rect (Camera.main.WorldToScreenPoint (transform.position).x - Utils.getX (sprite.GetBounds ().size.x * 100) / 2,
		                 Screen.height - Camera.main.WorldToScreenPoint (transform.position).y - Utils.getY (sprite.GetBounds ().size.y * 100) / 2,
		                 Utils.getX (sprite.GetBounds ().size.x * 100), Utils.getY (sprite.GetBounds ().size.y * 100));
	}	 
}
