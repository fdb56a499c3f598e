/*
 * Lets a sprite with a collider be dragged with the mouse. On press it records the start position
 * and the grab offset, on drag it follows the cursor, and on release it tweens back to the start
 * over half a second. Other scripts can hook press, move and release through the three events.
 * While dragging, objects named billSlip and POSbillSlip send recieptGiven to LevelManager once
 * they reach their target collider, then remove this component, so no return tween follows.
 */
using UnityEngine;
using System;
using System.Collections;

[RequireComponent(typeof (BoxCollider))]
public class Drag : MonoBehaviour
{
		Vector3 initialPos;
		Vector3 screenPoint;
		Vector3 offset;
		
		bool isCollided;
		int i = 13;

		int sortingOrder;
		private Vector2 currentPos;

		public event Action ActionDownEvent;
		public event Action ActionMoveEvent;
		public event Action ActionUpEvent;

		GameObject itemPicked;
		float alphaValue = 1f;

		void OnMouseDown ()
		{
				initialPos.x = transform.position.x;
				initialPos.y = transform.position.y;
				// The offset keeps the grab point under the cursor instead of snapping the
				// object's centre to it, and OnMouseDrag adds it back each frame.
				offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
				if (ActionDownEvent != null) {
						ActionDownEvent ();
				}
				sortingOrder = gameObject.GetComponent<tk2dSprite>().SortingOrder;

				// Only the object named orderItem is stored as picked and announced to
				// LevelManager with orderItemPicked.
				if (gameObject == GameObject.Find ("orderItem")) {
						itemPicked = gameObject;
						GameObject.Find ("LevelManager").SendMessage ("orderItemPicked");
				}

				// Picking an object up removes its idle ButtonEffect or CoinsMovingeffect for good
				// and resets the rotation, and for coins the scale, that the stopped tween may
				// have left changed.
				if (gameObject.GetComponent<ButtonEffect> () != null) {
						Destroy (gameObject.GetComponent<ButtonEffect> ());
						iTween.Stop (gameObject);
						gameObject.transform.localRotation = Quaternion.identity;
				}

				if (gameObject.GetComponent<CoinsMovingeffect> () != null) {
						Destroy (gameObject.GetComponent<CoinsMovingeffect> ());
						iTween.Stop (gameObject);
						gameObject.transform.localRotation = Quaternion.identity;

						gameObject.transform.localScale = new Vector2 (1f, 1f);
				}
		}

		void OnMouseDrag ()
		{
				Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
				Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		
				// isCollided lets recieptGiven fire at most once per component.
				if (!isCollided) {
						if (gameObject == GameObject.Find ("billSlip")) {
								if (gameObject.GetComponent<Collider> ().bounds.Intersects (GameObject.Find ("Col_Return").GetComponent<Collider> ().bounds)) {
										isCollided = true;
										GameObject.Find ("LevelManager").SendMessage ("recieptGiven");
										Destroy (gameObject.GetComponent<Drag> ());
										gameObject.GetComponent<tk2dSprite> ().SortingOrder = sortingOrder;
								}
						} else if (gameObject == GameObject.Find ("POSbillSlip")) {
								if (gameObject.GetComponent<Collider> ().bounds.Intersects (GameObject.Find ("Col_billSlip").GetComponent<Collider> ().bounds)) {
										isCollided = true;
										GameObject.Find ("LevelManager").SendMessage ("recieptGiven");
										gameObject.GetComponent<tk2dSprite> ().SortingOrder = sortingOrder;
										Destroy (gameObject.GetComponent<Drag> ());
								}
						}
				}
				// Z is pinned to 0 so the sprite stays on the 2D plane.
				transform.position = new Vector3 (curPosition.x, curPosition.y, 0f);

				if (ActionMoveEvent != null) {
						ActionMoveEvent ();
				}
		}
		void OnMouseUp ()
		{
				iTween.MoveTo (gameObject, iTween.Hash ("y", initialPos.y, "x", initialPos.x, "time", 0.5f, "oncomplete", string.Empty, "oncompletetarget", transform.gameObject, "easeType", iTween.EaseType.linear));
				// orderItem also starts resetScale unless GameManager says its value is already
				// entered.
				if (gameObject == GameObject.Find ("orderItem") && !GameManager.Instance.isItemValueEntered)
						StartCoroutine (resetScale (0.5f));
				Cursor.visible = true;
				if (ActionUpEvent != null) {
						ActionUpEvent ();
				}
				// Restores the sorting order captured on press.
				gameObject.GetComponent<tk2dSprite> ().SortingOrder = sortingOrder;
		}
		IEnumerator resetScale (float time)
		{
				yield return new WaitForSeconds (time);
		}
}
