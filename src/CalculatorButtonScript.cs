/*
 * Runs the keypad buttons of an in-game cash-register calculator. Each button holds its own digit
 * in value and forwards presses to a shared CalculatorScript, which owns the display, running
 * total and tutorial state, and to GameManager.Instance, which holds the bill and payment flags. A
 * round goes through the keypad, Add, Receive Cash and then Total, with the GameManager flags
 * deciding which of these has any effect. In tutorial mode each press must match the next expected
 * step, and tutorialSequence records the steps taken.
 */
using UnityEngine;
using System;


public class CalculatorButtonScript : MonoBehaviour
{
	/// <summary>
	/// Digit this button enters; buttonPressed appends value.ToString() to the display.
	/// </summary>
	public int value;
	public GameObject calculator;
	CalculatorScript calculatorScript;
	public GameObject display;
	public GameObject levelManager;
	LevelManagerScript levelMgrScript;
	int tutorialButtonToBeActive;

	void Start ()
	{
		calculatorScript =calculator.GetComponent <CalculatorScript>();
		levelMgrScript=levelManager.GetComponent<LevelManagerScript>();
		// Replaces the display assigned in the inspector with the calculator's own text object, so
		// every button writes to the same display.
		display = calculatorScript.text;
	}

	void Update ()
	{

	}
	//call of keypad 0 to 9
	public void buttonPressed ()
	{
		// isNewValue is set after Add, so the first digit afterwards starts a fresh number instead
		// of appending to the shown total.
		if (calculatorScript.isNewValue) 
		{
			ClearPressed();
			calculatorScript.isNewValue=false;
		}
		// Drops the placeholder "0" so pressing 5 shows "5" and not "05".
		if (display.GetComponent <TextMesh> ().text == "0") 
		{
			 display.GetComponent <TextMesh> ().text = string.Empty;
		}
		if (calculatorScript.isTutorialMode () == true) 
		{
			// In tutorial mode only the digit at the current index of the price string is
			// accepted; any other digit does not change the display here.
			String indx = calculatorScript.getCurrentIndexOfPrice().ToString();
				if (value.ToString() == indx)
				{
					print ("show value in tutorial check");
					calculatorScript.tutorialSequence+=indx;
					display.GetComponent <TextMesh> ().text += value.ToString ();
					// isLastIndexOfPriceArray also resets the index to 0 when it returns true. For
					// price "25", pressing 2 advances the index to 1 and blinks 5, and pressing 5
					// resets it without blinking anything.
					if(!calculatorScript.isLastIndexOfPriceArray())
					{
						calculatorScript.indexIncrement ();
						indx = calculatorScript.getCurrentIndexOfPrice().ToString();
						calculatorScript.continueTutorial(indx);
					}
					print ("sequence is"+calculatorScript.tutorialSequence+" currrent item price"+calculatorScript.getCurrentItemPrice()+"");
				}
				
				// Once every character of the price has been entered, for example sequence "25"
				// against price "25", the tutorial points at the Add button.
				if (calculatorScript.tutorialSequence ==calculatorScript.getCurrentItemPrice()) 
				{
					print ("show add in tutorial check");
					calculatorScript.continueTutorial ("add");
				}
				
				// After Receive Cash the sequence ends in "+r", and the tutorial walks the player
				// through typing 1 and then 0 before pointing at Total.
				if (value.ToString () == "1" && calculatorScript.tutorialSequence==calculatorScript.getCurrentItemPrice ()+"+r") 
				{
					calculatorScript.tutorialSequence+="1";
					display.GetComponent <TextMesh> ().text += value.ToString ();
					calculatorScript.continueTutorial("0");
				}
				
				
				else if (value.ToString () == "0" && calculatorScript.tutorialSequence==calculatorScript.getCurrentItemPrice ()+"+r1") 
				{
					calculatorScript.tutorialSequence+="0";
					display.GetComponent <TextMesh> ().text += value.ToString ();
					calculatorScript.continueTutorial("Total");
				}	
		}
		else 
		{
				display.GetComponent <TextMesh> ().text += value.ToString ();
		}
			
	}
	// call of decimal point button
	public void decimalPressed ()
	{	 
		// Accepts a point only while the display is shorter than 6 characters and has no decimal
		// yet, and ClearPressed resets that flag.
		if ( display.GetComponent <TextMesh> ().text.Length < 6 && calculator.GetComponent <CalculatorScript> ().isDecimalPressed == false) 
		{
			String indx = calculatorScript.getCurrentIndexOfPrice().ToString();
			if (calculatorScript.isTutorialMode () == true) 
			{
				// The point is accepted only when the price string's current character is '.', as
				// in "2.5" at index 1. The index is then advanced to blink the next digit.
				if("." == indx)
				{
					display.GetComponent <TextMesh> ().text += ".";
					calculator.GetComponent <CalculatorScript> ().isDecimalPressed = true;
					
					calculatorScript.indexIncrement();
					
					indx = calculatorScript.getCurrentIndexOfPrice().ToString();
					calculatorScript.continueTutorial(indx);
					calculatorScript.tutorialSequence+=".";					
				}
			}
			else
			{
				display.GetComponent <TextMesh> ().text += ".";
				calculator.GetComponent <CalculatorScript> ().isDecimalPressed = true;
			}	
		}

	}
	//call of Clear button
	
	
	public void ClearPressed ()
	{
		display.GetComponent <TextMesh> ().text = "0";
		calculatorScript.isDecimalPressed = false;
	}
	
	//call of Add button
	public void addButtonPressed ()
	{
		// Runs only before the customer has paid and before the item price has been accepted. A
		// correct Add sets isItemValueEntered, so pressing it again does nothing.
		if (GameManager.Instance.isCustomerPmtReceived==false && GameManager.Instance.isItemValueEntered==false) 
		{
			// float.Parse reads the whole display text, which only holds digits and at most one
			// point, as the number entered.
			float itemPrice =float.Parse(display.GetComponent <TextMesh> ().text);
			GameObject.Find("Pointinghand").GetComponent<Animator>().enabled = false;
			GameObject.Find("Pointinghand").GetComponent <Renderer> ().enabled = false;
				
			Debug.Log ("Inside add btn pressed");
			float currentItemPrice = levelMgrScript.getCurrentItemPrice();
			if (itemPrice == currentItemPrice) 
			{
				calculatorScript.HideEnterCorrectPrice();
				calculatorScript.HideEnterThePrice();
				GameManager.Instance.isItemValueEntered=true;
				// Builds the total from GameManager.totalBill rather than the local total and
				// writes it back. With a bill of 3 and an item of 2.5, the display shows 5.5.
				calculator.GetComponent <CalculatorScript> ().total = GameManager.Instance.totalBill;
				calculator.GetComponent <CalculatorScript> ().total += itemPrice;
				display.GetComponent <TextMesh>().text = calculator.GetComponent <CalculatorScript> ().total.ToString ();
				GameManager.Instance.totalBill= calculator.GetComponent <CalculatorScript> ().total;
				levelMgrScript.correctPriceEntered();
				if(calculatorScript.isTutorialMode()==true && calculatorScript.tutorialSequence==calculatorScript.getCurrentItemPrice())
				{
					calculatorScript.tutorialSequence+="+";
					calculatorScript.stopBlinkBtnEffect();
				}
			}
			else
			{
				Debug.Log ("Incorrect Price : Press Clear");
				calculatorScript.ShowEnterCorrectPrice();
				if(calculatorScript.isTutorialMode()==true)
				{
					calculatorScript.continueTutorial("Clear");
				}
			}
			calculatorScript.isNewValue=true;
		}
	}
	//call of Sub button
	public void subButtonPressed ()
	{

	}
	//call of Receive Cash button
	public void recieveCash ()
	{
		if (GameManager.Instance.isCustomerPmtReceived == true) 
		{
			// Marks that the next number on the display is the cash received, which totalBtn
			// requires before it does anything.
			calculator.GetComponent <CalculatorScript> ().isReceiveCashPressed = true;
			calculator.GetComponent <CalculatorScript> ().receivedCash = 0;
			display.GetComponent <TextMesh>().text="0";
			if(levelMgrScript.getCurrentLevel()==1 || GameManager.Instance.isHandAssistanceActivated==true)
			{	
				
				// Moves the pointing hand next to the Total button, offset by +0.6 in x and -0.2
				// in y, on level 1 or when hand assistance is on.
				GameObject.Find("Pointinghand").transform.position = new Vector2(GameObject.Find("Total").transform.position.x+0.6f,GameObject.Find("Total").transform.position.y-0.2f);
			}
		}
		if (calculatorScript.isTutorialMode () == true && calculatorScript.tutorialSequence==calculatorScript.getCurrentItemPrice ()+"+") 
		{
			calculatorScript.tutorialSequence+="r";
			calculatorScript.continueTutorial("1");
		}
	
		
	}
	//call of Total button
	public void totalBtn ()
	{
		if (calculator.GetComponent <CalculatorScript> ().isReceiveCashPressed == true) 
		{
			GameObject.Find("Pointinghand").GetComponent <Renderer> ().enabled = false;
			float receivedCash =float.Parse(display.GetComponent <TextMesh> ().text);
			// The entered cash must equal the customer's payment exactly, or the correct-price
			// prompt is shown instead.
			if (receivedCash == GameManager.Instance.paymentByCustomer)
			{
				if(calculatorScript.isTutorialMode()==true && calculatorScript.tutorialSequence==calculatorScript.getCurrentItemPrice ()+"+r10")
				{
					calculatorScript.tutorialSequence+="t";
					calculatorScript.stopBlinkBtnEffect();
				}
				calculatorScript.HideEnterTotal();
				calculatorScript.HideEnterCorrectPrice();
				GameManager.Instance.balance = receivedCash - GameManager.Instance.totalBill;
				// Rounds the change to one decimal place. For example 10 − 7.32 = 2.68 becomes
				// 26.8, which rounds to 27, giving 2.7.
				GameManager.Instance.balance = Mathf.Round (GameManager.Instance.balance * 10.0f) / 10.0f;
				display.GetComponent <TextMesh> ().text = GameManager.Instance.balance.ToString ();
				// Enables the drawer button only after the correct change has been worked out.
				GameObject.Find ("drawer").GetComponent <tk2dButton> ().enabled = true;
				
				if(levelMgrScript.getCurrentLevel()==1 || GameManager.Instance.isHandAssistanceActivated==true)
				{	
					GameObject.Find("Pointinghand").transform.localPosition = new Vector2(GameObject.Find("drawer").transform.position.x+0.6f,GameObject.Find("drawer").transform.position.y-0.2f);
					GameObject.Find("Pointinghand").GetComponent <Renderer> ().enabled = true;
					GameObject.Find("Pointinghand").GetComponent<Animator>().enabled = true;
					
				}
			}
			else
			{
				calculatorScript.ShowEnterCorrectPrice();
				
			}	
		}		
	}
	
	private void tutorialModeActivateButtons()
	{
		
	}
	//call of game tutorial mode activate buttons on-by-one
	private void calculatorButtonActive(char buttonTag)
	{
		// Makes the button whose object name is buttonTag blink as the next tutorial step.
		calculatorScript.continueTutorial(buttonTag.ToString());
	}
}
