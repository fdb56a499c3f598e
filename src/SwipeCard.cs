/*
 * Reads a card customer's card. CashRegisterScript.cardTransaction adds it to the payment button
 * beside Drag. When the dragged card touches the card machine's "CardSlot", the card is put away,
 * the slot shows its animation and the machine's keypad is enabled; PosEnter then prints the slip
 * (CCButtonScript.enterBtnPressed).
 */
using UnityEngine;

public class SwipeCard : MonoBehaviour {

	bool isSwiped;

	void OnMouseDrag () {
		if (isSwiped)
			return;
		GameObject cardSlot = GameObject.Find ("CardSlot");
		if (gameObject.GetComponent<Collider> ().bounds.Intersects (cardSlot.GetComponent<Collider> ().bounds)) {
			isSwiped = true;
			// The card is put away; the level manager shows the payment button again for the next
			// customer, which then must not be draggable.
			Destroy (gameObject.GetComponent<Drag> ());
			gameObject.GetComponent<Renderer> ().enabled = false;
			cardSlot.GetComponent<Renderer> ().enabled = true;
			cardSlot.GetComponent<Animator> ().enabled = true;
			GameObject.Find ("CCMachineObj").GetComponent<CCMachineScript> ().enableCCMachine (true);
			Destroy (this);
		}
	}
}
