/*
 * Handles one key of the card-machine keypad by editing the display TextMesh owned by CCMachine.
 * Digit keys append value, the point key adds a single decimal point, and clear resets the display
 * and the machine's flags. Enter compares the typed amount with the game's total bill. On a match
 * it plays the receipt slip animation; otherwise it asks the calculator to show the correct-price
 * prompt.
 */
using UnityEngine;

public class CCButtonScript : MonoBehaviour {

	public int value;
	public GameObject CCMachine;
	private GameObject display; 


	// Use this for initialization
	void Start ()  {		
		display = CCMachine.GetComponent<CCMachineScript>().text;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void buttonPressed(){
		// A lone "0" is the idle display, so the first digit replaces it: pressing 7 shows "7",
		// not "07".
		if(display.GetComponent<TextMesh>().text == "0") {			
			display.GetComponent<TextMesh>().text = string.Empty;			
		}
		display.GetComponent<TextMesh>().text += value.ToString();		

	}

	void enterBtnPressed(){	
		float totEntered = float.Parse(display.GetComponent<TextMesh>().text);
		
		Debug.Log ("Total entered***"+(int)totEntered);
		Debug.Log ("Total bill***"+(int)GameManager.Instance.totalBill);
		// Both sides are truncated to int before comparing, so entering 12.99 against a bill of
		// 12.5 still counts as a match.
		if((int)totEntered == (int)GameManager.Instance.totalBill ) {
			//hide the green pointing hand
			GameObject.Find("Pointinghand").GetComponent<Renderer>().enabled = false;
			
			GameObject.Find("Calculator").GetComponent<CalculatorScript>().HideEnterCorrectPrice();
			//slide down the bill slip
		
			GameObject.Find("POSbillSlip").transform.localPosition = new Vector2(-0.136f,3.049f);
			
			Debug.Log ("Right Value entered");
			// Play the POS bill sprite animation.							
			GameObject.Find("POSbillSlip").GetComponent<tk2dSpriteAnimator>().enabled=true;
			GameObject.Find("POSbillSlip").GetComponent<tk2dSpriteAnimator>().Play();
			GameObject.Find("TILL RECEIPT").GetComponent<AudioSource>().Play();
				///Disabled the helpDesk
			GameObject.Find ("helpDesk").GetComponent<tk2dButton>().enabled = false;
			// When the slip animation ends, CCMachineScript.completeAnimation runs.
			GameObject.Find("POSbillSlip").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = CCMachine.GetComponent<CCMachineScript>().completeAnimation;
		
		
		}
		else {
			
			
			Debug.Log ("In else Total entered***"+totEntered);
			Debug.Log ("In else Total bill***"+GameManager.Instance.totalBill);
			GameObject.Find("Calculator").SendMessage("ShowEnterCorrectPrice");
		}		
	}

	public void PointPressed(){

			// Allows one point per entry, and only while the display has fewer than 6 characters;
			// clear and initializeCCMachine reset the flag.
			if(display.GetComponent<TextMesh>().text.Length < 6 && !CCMachine.GetComponent<CCMachineScript>().isCCDecimalPressed){
			display.GetComponent<TextMesh>().text += ".";		
			CCMachine.GetComponent<CCMachineScript>().isCCDecimalPressed=true;		
		}
	}
	
	/// <summary>
	/// Puts the display back to the idle "0" that buttonPressed replaces.
	/// </summary>
	void clear(){
		display.GetComponent<TextMesh>().text = "0";		
		CCMachine.GetComponent<CCMachineScript>().isCCDecimalPressed=false;
		CCMachine.GetComponent<CCMachineScript>().isCCEnterBtnPressed=false;
	}
}
