/*
 * Controls the calculator panel, its display text, prompts and tutorial guidance. Start resets the
 * round and disables every button; enableCalculator and setVisible then switch the buttons on and
 * slide the panel in or out. The Show and Hide methods tween the prompt banners and play their
 * sounds. In tutorial mode, currentItemPrice is read one character at a time through currentIndex.
 * Each expected button is made to blink by a coroutine that also moves the pointing hand onto it.
 */
using UnityEngine;
using System.Collections;
using System;


public class CalculatorScript : MonoBehaviour
	
{
	public GameObject text;
	/// <summary>
	/// The button currently blinking, which stopBlinkBtnEffect restores to white.
	/// </summary>
	private GameObject blinkingBtn;
	private ItemBO item;
	public float total;
	/// <summary>
	/// True until a digit press consumes it, and set again after every Add.
	/// </summary>
	public bool isNewValue =true;
	public bool isReceiveCashPressed;
	public int receivedCash;
	public bool isDecimalPressed;
	/// <summary>
	/// Record of tutorial steps taken: price characters, then "+", "r", "1", "0" and "t". For price
	/// "2.5" it grows to "2.5+r10t".
	/// </summary>
	public String tutorialSequence=string.Empty;
	public bool tutorialMode=false;
	/// <summary>
	/// Cursor into currentItemPrice for the next expected tutorial character, shared by
	/// getCurrentIndexOfPrice, indexIncrement and isLastIndexOfPriceArray.
	/// </summary>
	private int currentIndex=0;
	private string currentItemPrice="0";
	
	void Start ()
	{
		initializeCalculator ();
		enableCalculator(false);

		// Raises the digit buttons 0 to 9 and the other buttons to sorting order 15. The display
		// text gets 16, so it draws above them.
		for(int fi=0; fi<=9; fi++)
		{
			GameObject.Find(fi.ToString()).GetComponent<tk2dSprite>().SortingOrder=15;
		}
			GameObject.Find("point").GetComponent<tk2dSprite>().SortingOrder=15;
			GameObject.Find("add").GetComponent<tk2dSprite>().SortingOrder=15;
			GameObject.Find("RecieveCash").GetComponent<tk2dSprite>().SortingOrder=15;
			GameObject.Find("Total").GetComponent<tk2dSprite>().SortingOrder=15;
			GameObject.Find("Clear").GetComponent<tk2dSprite>().SortingOrder=15;
		text.GetComponent <TextMesh>().GetComponent<Renderer>().sortingOrder=16;
	}
	
	void Update ()
	{
		
	}
	//call-on-button-clk for Keypad(0-9)
	public void buttonPressed ()
	{
		for(int fi=0; fi<=9; fi++)
		{
			// Appends the digit of whichever numbered button this object is, and only while the
			// display has fewer than 6 characters.
			if (this.gameObject==(GameObject.Find(fi.ToString())) && text.GetComponent <TextMesh> ().text.Length < 6) 
			{
					text.GetComponent <TextMesh> ().text = text.GetComponent <TextMesh> ().text + fi.ToString ();		
			}		
		}
	}
	//call to enable keypad
	private void enableKeypad(bool e)
	{
		for (int fi=0; fi<=9; fi++)
		{
			GameObject.Find (fi.ToString ()).GetComponent<tk2dButton> ().enabled = e;		
		}
			GameObject.Find ("point").GetComponent<tk2dButton> ().enabled = e;				
	}
	//Initialise calculator
	public void initializeCalculator ()
	{
		text.GetComponent <TextMesh> ().text = "0";
		total = 0;
		receivedCash = 0;
		isReceiveCashPressed = false;
		isDecimalPressed = false;
		tutorialMode=false;
		tutorialSequence = string.Empty;
		// Clears the shared bill, payment and flags in GameManager as well, so a new round starts
		// from zero.
		GameManager.Instance.totalBill = 0;
		GameManager.Instance.totalNotes = 0;
		GameManager.Instance.balance =0;
		GameManager.Instance.paymentByCustomer = 0;
		GameManager.Instance.isItemValueEntered=false;
	}
	//call to enable Buttons(add, clear, total, receiveCash)
	public void enableCalculator (bool e)
	{
		enableKeypad (e);
		GameObject.Find ("add").GetComponent<tk2dButton> ().enabled = e;
		GameObject.Find ("RecieveCash").GetComponent<tk2dButton> ().enabled = e;
		GameObject.Find ("Total").GetComponent<tk2dButton> ().enabled = e;
		GameObject.Find ("Clear").GetComponent<tk2dButton> ().enabled = e;		
	}
	//call to enable Display screens(EnterPrice, Entercorrectprice, EnerTotal)
	public void setVisible (bool isVisible)
	{
		//call to stop iTweens of enter message screens
		iTween.Stop(GameObject.Find("EnterPrice"));
		iTween.Stop(GameObject.Find("EnterCorrectPrice"));
		iTween.Stop(GameObject.Find("EnterTotal"));
		
		
		GameObject.Find("EnterPrice").transform.localPosition = new Vector2 (0, 0);
		GameObject.Find ("EnterCorrectPrice").transform.localPosition = new Vector2 (0, 0);
		GameObject.Find ("EnterTotal").transform.localPosition = new Vector2 (0, 0);
		
		if (isVisible==true)
		{
			// Slides the panel to x = -3.55 and shows the enter-price banner once the move
			// finishes; hiding slides it to x = -6.42 with no follow-up.
			iTween.MoveTo (this.gameObject,iTween.Hash ("x", -3.55, "time", 1, "oncomplete", "ShowEnterThePrice", "easeType", iTween.EaseType.easeInOutBack, "oncompletetarget", transform.gameObject));
		}
		else
		{
			iTween.MoveTo (this.gameObject, iTween.Hash ("x", -6.42, "time", 1, "easeType", iTween.EaseType.easeInOutBack));
		}		
		// At the start of a tutorial, with no steps taken yet, blinks the first character of the
		// price, for example button "2" for "2.5".
		if (tutorialMode==true && tutorialSequence == string.Empty)
		{
			char[] items= currentItemPrice.ToCharArray();
			blinkingBtn = GameObject.Find(items[0].ToString ());
			StartCoroutine (blinkBtn (blinkingBtn));
		}
	}
	//call of enter "price" text
	public void ShowEnterThePrice ()
	{
		GameObject.Find ("gameplay_item_popin-out2 (1)").GetComponent<AudioSource> ().Play ();
		HideEnterCorrectPrice ();
		HideEnterTotal ();
		// Each Show method first hides the other two banners and then raises its own to y = 1.157;
		// the Hide methods lower a banner to y = -1.37.
		iTween.MoveTo (GameObject.Find("EnterPrice"), iTween.Hash ("y", 1.157, "easeType", iTween.EaseType.easeInOutBack, "time", 1, "oncomplete", string.Empty, "oncompletetarget", transform.gameObject));
	}
	//call of Hide entered "price" text
	public void HideEnterThePrice ()
	{
		GameObject.Find ("gameplay_item_popin-out2 (1)").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("EnterPrice"), iTween.Hash ("y", -1.37, "easeType", iTween.EaseType.easeInOutBack, "time", 1, "oncomplete", string.Empty, "oncompletetarget", transform.gameObject));
	}
	//call of enter "correct price" text
	public void ShowEnterCorrectPrice ()
	{
		HideEnterTotal ();
		HideEnterThePrice ();
		GameObject.Find ("gameplay_item_popin-out").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find("EnterCorrectPrice"), iTween.Hash ("y", 1.157, "easeType", iTween.EaseType.easeInOutBack, "time", 1, "oncomplete", string.Empty, "oncompletetarget", transform.gameObject));
	}
	//call of Hide entered "correct price" text
	public void HideEnterCorrectPrice ()
	{
		GameObject.Find ("gameplay_item_popin-out2 (1)").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("EnterCorrectPrice"), iTween.Hash ("y", -1.37, "easeType", iTween.EaseType.easeInOutBack, "time", 1, "oncomplete", string.Empty, "oncompletetarget", transform.gameObject));
	}
	//call of enter "total" text
	public void ShowEnterTotal ()
	{
		GameObject.Find ("gameplay_item_popin-out2 (2)").GetComponent<AudioSource> ().Play ();
		HideEnterThePrice ();
		HideEnterCorrectPrice ();
		iTween.MoveTo (GameObject.Find ("EnterTotal"), iTween.Hash ("y", 1.157, "easeType", iTween.EaseType.easeInOutBack, "time", 1, "oncomplete", string.Empty, "oncompletetarget", transform.gameObject));
	}
	//call of Hide entered "total" text
	public void HideEnterTotal ()
	{
		GameObject.Find ("gameplay_item_popin-out2 (2)").GetComponent<AudioSource> ().Play ();
		iTween.MoveTo (GameObject.Find ("EnterTotal"), iTween.Hash ("y", -1.37, "easeType", iTween.EaseType.easeInOutBack, "time", 1, "oncomplete", string.Empty, "oncompletetarget", transform.gameObject));
	}
	//call of blink effect on numbers,in
	private IEnumerator blinkBtn (GameObject btn)
	{
		// Alternates green and white every 0.2 s by starting a fresh copy of itself each cycle.
		// Each copy also places the pointing hand at +0.6, -0.2 from the button and shows it.
		yield return new WaitForSeconds (0.2f);
		btn.GetComponent <tk2dSprite> ().color = new Color (53.0f / 255.0f, 238.0f / 255.0f, 131.0f / 255.0f, 255.0f / 255.0f);
		yield return new WaitForSeconds (0.2f);
		btn.GetComponent <tk2dSprite> ().color = new Color (255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);
		StartCoroutine (blinkBtn (btn));
		
		GameObject.Find("Pointinghand").transform.localPosition = new Vector2(btn.transform.position.x+0.6f,btn.transform.position.y-0.2f);
		GameObject.Find("Pointinghand").GetComponent <Renderer> ().enabled = true;
		GameObject.Find("Pointinghand").GetComponent<Animator>().enabled = true;
	}
	//call of  game manager to continue game tutorial effect
	public void continueTutorial (String nextNumber)
	{
		// StopAllCoroutines ends every coroutine on this component, so only one button blinks at a
		// time.
		stopBlinkBtnEffect ();

		// The decimal key is named "point", so "." is mapped to that name before the lookup.
		if(nextNumber!=".")
		{
			blinkingBtn = GameObject.Find (nextNumber);
		}
		else
		{
			blinkingBtn = GameObject.Find ("point");
		
		}
		StartCoroutine (blinkBtn (blinkingBtn));
	}
	//call of game manager to stop game tutorial effect
	public void stopBlinkBtnEffect ()
	{
		Debug.Log ("Inside stop blink tutorial");
		StopAllCoroutines ();
		blinkingBtn.GetComponent <tk2dSprite> ().color = new Color (255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f);

	}
	//call of  Game Manager to  continue game tutorial effect
	public void wrongPriceEntered ()
	{
		stopBlinkBtnEffect();

		blinkingBtn = GameObject.Find ("Clear");
		StartCoroutine (blinkBtn (blinkingBtn));
	}
	//call to set value for tutorial mode true or false
	public void setTutorialMode (bool e)
	{
		tutorialMode = e;
	}
	//call to return true or false for tutorial mode
	public bool isTutorialMode ()
	{
		return tutorialMode;
	}
	//set item price to the  current buy item that user enters in calculator
	public void setCurrentItemPrice (float price)
	{
		currentItemPrice = price.ToString ();
		print ("item price"+currentItemPrice);
		
	}
	
	//return current item price
	public String getCurrentItemPrice ()
	{
		return currentItemPrice;
	}
	
	//get Current index of item price for calculator auto calculation in tutorial
	public char getCurrentIndexOfPrice ()
	{
		print ("item price"+currentItemPrice);
		char[] items = currentItemPrice.ToCharArray();
		// Returns the price character at currentIndex, or 'L' once the index is past the end,
		// which matches no digit or point.
		if (currentIndex < items.Length) 
		{
			print ("digit"+items[currentIndex]);
			return items[currentIndex];
		}
		else
		{
			return 'L';
		}
	}
	//increment value by one
	public void indexIncrement ()
	{
		currentIndex=currentIndex+1;
	}
	//check for last value of price array
	public bool isLastIndexOfPriceArray()
	{
		char[] items = currentItemPrice.ToCharArray();
		// Reports the last character and, as a side effect, resets currentIndex to 0. For "25" the
		// index is 1 on the last digit, so it returns true and the index becomes 0.
		if (currentIndex == items.Length-1) 
		{
			currentIndex=0;
			return true; 
		}
		else
		{
			return false;
		}
		
	}
	
}
