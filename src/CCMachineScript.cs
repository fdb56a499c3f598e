/*
 * Owns the card machine's display text and its decimal and enter flags, which the key scripts read
 * and reset. On start it gives the machine parts and keys fixed sorting orders and shows "0".
 * After the bill slip animation ends, it makes the slip draggable, re-enables the help desk and
 * may show a hand hint. enableCCMachine turns the digit keys and the clear key on or off.
 */
using UnityEngine;

public class CCMachineScript : MonoBehaviour
{
		
		public GameObject text;
		public bool isCCDecimalPressed;
		public bool isCCEnterBtnPressed;
		// Use this for initialization
		void Start ()
		{
				
				// Layers the machine: bottom 12, card slot 13, back 14, with display, keys and
				// slip on top at 15.
				GameObject.Find ("Posback").GetComponent<tk2dSprite> ().SortingOrder = 14;
				text.GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 15;
				GameObject.Find ("CC_Clear").GetComponent<tk2dSprite> ().SortingOrder = 15;
				GameObject.Find ("PosEnter").GetComponent<tk2dSprite> ().SortingOrder = 15;
				GameObject.Find ("Posbottom").GetComponent<tk2dSprite> ().SortingOrder = 12;
				GameObject.Find ("CardSlot").GetComponent<tk2dSprite> ().SortingOrder = 13;
				GameObject.Find ("POSbillSlip").GetComponent<tk2dSprite> ().SortingOrder = 15;
				// Expects objects named Pos0 through Pos9 to exist.
				for (int i=0; i<=9; i++) {
						GameObject.Find ("Pos"+i).GetComponent<tk2dSprite> ().SortingOrder = 15;
				}

				initializeCCMachine ();
		} 
	
		// Update is called once per frame
		void Update ()
		{
		}

		public void initializeCCMachine ()
		{                
				text.GetComponent<TextMesh>().text = "0";
				isCCDecimalPressed = false;
				isCCEnterBtnPressed = false;
		}

		public void completeAnimation (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
		{
				GameObject.Find ("POSbillSlip").AddComponent<Drag> ();
				GameObject.Find ("POSbillSlip").GetComponent<BoxCollider> ().center = new Vector3 (0f, 0f, 0f);
				GameObject.Find ("helpDesk").GetComponent<tk2dButton> ().enabled = true;
				// The hand hint points from the slip to Col_billSlip only when hand assistance is
				// on.
				if (GameManager.Instance.isHandAssistanceActivated) {
						GameObject.Find ("LevelManager").GetComponent<LevelManagerScript> ().showHandAssistance (GameObject.Find ("POSbillSlip"), GameObject.Find ("Col_billSlip"));
				}
		}
	
		private void enableKeypad (bool e)
		{
				for (int i=0; i<=9; i++) {
						GameObject.Find ("Pos" + i).GetComponent<tk2dButton> ().enabled = e;            
				}
		}
		
		public void enableCCMachine (bool e)
		{
				
				enableKeypad (e);
				GameObject.Find ("CC_Clear").GetComponent<tk2dButton> ().enabled = e;
		}
		
}
