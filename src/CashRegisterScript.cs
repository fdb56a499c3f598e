/*
 * Drives the register's payment step and its change step. paymentBtnPressed runs when the customer
 * pays: for cash it lays the bill out as notes through cashTransaction, and for card it turns the
 * payment button into a draggable card and slides the reader in through cardTransaction.
 * deductBill later turns GameManager.Instance.balance into note and coin objects placed at the
 * matching Col_ slots. All created notes are children of this object and draw from its tk2dSprite
 * collection, and totals and counters are shared with other scripts through GameManager.Instance.
 * Start must run first because it caches the payment button and level manager that the other
 * methods use.
 */
using UnityEngine;
using System.Collections.Generic;
public class CashRegisterScript : MonoBehaviour {

	/// <summary>
	/// Working copy of GameManager.Instance.totalBill that cashTransaction counts down while it
	/// picks notes; it is reloaded before each use.
	/// </summary>
	private float totalBill;
	/// <summary>
	/// Every note created for the customer's payment, appended in creation order.
	/// </summary>
	public List<GameObject> CurrencyNote;	
	/// <summary>
	/// Every note and coin created as change by deductBill.
	/// </summary>
	public List<GameObject> ReturnNote;	
	/// <summary>
	/// Local x of the next payment note; it starts at 0.14 and moves 0.6 right per note, so four
	/// notes sit at 0.14, 0.74, 1.34 and 1.94.
	/// </summary>
	private float xPosition;
	private GameObject paymentBtn;
	private LevelManagerScript levelMngr;
	private int notesSortingOrder;
	bool isFirstTime=true;
	/// <summary>
	/// Caches shared objects by scene name, so paymentBtn and LevelManager must exist and be active
	/// when the scene starts; paymentByCustomer is zeroed here because cashTransaction only adds to
	/// it.
	/// </summary>
	void Start () {
	 	totalBill=GameManager.Instance.totalBill;
		xPosition=0.14f;
		GameManager.Instance.paymentByCustomer=0;
		paymentBtn= GameObject.Find("paymentBtn");
		levelMngr=GameObject.Find("LevelManager").GetComponent<LevelManagerScript>();
		
		
	}
	void Update () {
		
		
	}
	
	/// <summary>
	/// Hides the pointing hand, flags the payment as received, turns on the calculator and disables
	/// the button so it cannot fire twice, then branches on the current customer's payment mode.
	/// </summary>
	public void paymentBtnPressed(){
		notesSortingOrder=16;
		GameObject.Find("Pointinghand").GetComponent<Renderer>().enabled=false;
		GameObject.Find("Pointinghand").GetComponent<Animator>().enabled=false;
		GameManager.Instance.isCustomerPmtReceived=true;
		
		CalculatorScript calScr=GameObject.Find("Calculator").GetComponent<CalculatorScript>();
		calScr.enableCalculator(true);
		
		// Shared starting x position for the balance payment, kept in GameManager.
		GameManager.Instance.xPosOfBalancePmt=0.6f;
		CustomerBO c =levelMngr.getCurrentCustomer();

		paymentBtn.GetComponent<tk2dButton>().enabled=false;
		if(c.paymentMode==PaymentMode.Cash){
			GameObject.Find("Calculator").GetComponent<CalculatorScript>().ShowEnterTotal();
			// The hand hint toward RecieveCash shows on level 1 or whenever hand assistance is on;
			// the tutorial is advanced only if the calculator reports tutorial mode.
			if(levelMngr.getCurrentLevel()==1 ||GameManager.Instance.isHandAssistanceActivated){
				if(calScr.isTutorialMode()){
					calScr.continueTutorial("RecieveCash");
				}
				// Places the hand 0.4 right of and 0.4 below the RecieveCash button, using that
				// button's world position as a local position.
				GameObject.Find("Pointinghand").transform.localPosition=new Vector2(GameObject.Find("RecieveCash").transform.position.x+0.4f,GameObject.Find("RecieveCash").transform.position.y-0.4f);
				GameObject.Find("Pointinghand").GetComponent<Renderer>().enabled=true;
				GameObject.Find("Pointinghand").GetComponent<Animator>().enabled=true;
			}
			// In cash mode the payment button is hidden because the notes take its place.
			paymentBtn.GetComponent<Renderer>().enabled=false;
			cashTransaction();
		}		
		else {
			// A card customer falls back to the cash notes while the card machine is locked in
			// player prefs; that path skips the hand hint.
			if(PlayerPrefsX.GetBool("CCMACHINE_LOCKED")==true){
					calScr.ShowEnterTotal();
					paymentBtn.GetComponent<Renderer>().enabled=false;
					cashTransaction();
			}else
				cardTransaction();
		}
	}
	
	
	/// <summary>
	/// Resets the return counters, then greedily takes 5, 1, 0.5, 0.2, 0.1, 0.05 and 0.01 from
	/// GameManager.Instance.balance, making one object per unit taken. For example, 6.35 gives one
	/// 5, one 1, one 0.2, one 0.1 and one 0.05, which is five items.
	/// </summary>
	public void deductBill() {
		Debug.Log("Now return the balance");
		Debug.Log("Balance :"+GameManager.Instance.balance);
		GameManager.Instance.isReturningBalance=true;
		GameManager.Instance.returnedNotes=0;
		GameManager.Instance.totalNotes=0;
		
		// With nothing owed, the level manager is told at once through SendMessage, and no change
		// objects or return area are shown; otherwise the method ends with balanceCalculated
		// instead.
		if(GameManager.Instance.balance==0){
			GameObject.Find("LevelManager").SendMessage("balanceReturned");return;}
			
		GameObject.Find("Col_Return").GetComponent<Renderer>().enabled=true;
		// Half a cent more, so that float noise (6.1 is held as 6.0999999) takes no coin down a size.
		GameManager.Instance.balance+=0.005f;
		// Notes of 5 start at the Col_10 slot. Each loop disables its slot's collider only after
		// making at least one item, so a slot with no items keeps its collider.
		while(GameManager.Instance.balance>=5){
			GameManager.Instance.balance-=5;
			GameObject currencyPrefab=new GameObject("Return");		
			GameManager.Instance.totalNotes++;
			currencyPrefab.transform.parent=this.gameObject.transform;
			
			tk2dSprite objImage=currencyPrefab.AddComponent<tk2dSprite>();
			// Sprites come from the register's own tk2dSprite collection, so this object must
			// carry a tk2dSprite.
			objImage.GetComponent<tk2dSprite>().Collection=this.gameObject.GetComponent<tk2dSprite>().Collection;
			objImage.GetComponent<tk2dSprite>().SetSprite("5N");
			objImage.transform.localScale=new Vector3(1.0f,1.0f,0.0f);
			objImage.transform.position=GameObject.Find("Col_10").transform.position;
			objImage.SortingOrder=16;
			currencyPrefab.AddComponent<DollarNoteScript>();
			currencyPrefab.AddComponent<ButtonEffect>();
			GameObject.Find("Col_10").GetComponent<BoxCollider>().enabled=false;
			ReturnNote.Add(currencyPrefab);
			
		}
		while(GameManager.Instance.balance>=1){
			GameManager.Instance.balance--;
			GameObject currencyPrefab=new GameObject("Return");
			GameManager.Instance.totalNotes++;
			currencyPrefab.transform.parent=this.gameObject.transform;
			
			tk2dSprite objImage=currencyPrefab.AddComponent<tk2dSprite>();
			objImage.GetComponent<tk2dSprite>().Collection=this.gameObject.GetComponent<tk2dSprite>().Collection;
			objImage.GetComponent<tk2dSprite>().SetSprite("1 1");
			objImage.transform.localScale=new Vector3(1.0f,1.0f,0.0f);
			objImage.transform.position=GameObject.Find("Col_1").transform.position;
			objImage.SortingOrder=16;
			currencyPrefab.AddComponent<DollarNoteScript>();
			currencyPrefab.AddComponent<ButtonEffect>();
			GameObject.Find("Col_1").GetComponent<BoxCollider>().enabled=false;
			ReturnNote.Add(currencyPrefab);
			
		}
		// The coin loops differ from the note loops: they add CoinsMovingeffect instead of
		// ButtonEffect and shrink the BoxCollider to 0.6 by 0.6.
		while(GameManager.Instance.balance>=0.5f){
			GameManager.Instance.balance-=0.5f;
			GameObject currencyPrefab=new GameObject("Return");
			GameManager.Instance.totalNotes++;
			currencyPrefab.transform.parent=this.gameObject.transform;
			
			tk2dSprite objImage=currencyPrefab.AddComponent<tk2dSprite>();
			objImage.GetComponent<tk2dSprite>().Collection=this.gameObject.GetComponent<tk2dSprite>().Collection;
			objImage.GetComponent<tk2dSprite>().SetSprite("silver coin");
			objImage.transform.localScale=new Vector3(1.0f,1.0f,0.0f);
			objImage.transform.position=GameObject.Find("Col_50cents").transform.position;
			objImage.SortingOrder=16;
			currencyPrefab.AddComponent<DollarNoteScript>();
			currencyPrefab.AddComponent<CoinsMovingeffect>();
			// Expects a BoxCollider to be present once DollarNoteScript and CoinsMovingeffect have
			// been added.
			currencyPrefab.GetComponent<BoxCollider>().size=new Vector2(0.6f,0.6f);
			GameObject.Find("Col_50cents").GetComponent<BoxCollider>().enabled=false;
			ReturnNote.Add(currencyPrefab);
			
		}
		while(GameManager.Instance.balance>=0.2f){
			GameManager.Instance.balance-=0.2f;
			GameObject currencyPrefab=new GameObject("Return");
			GameManager.Instance.totalNotes++;
			currencyPrefab.transform.parent=this.gameObject.transform;
			
			tk2dSprite objImage=currencyPrefab.AddComponent<tk2dSprite>();
			objImage.GetComponent<tk2dSprite>().Collection=this.gameObject.GetComponent<tk2dSprite>().Collection;
			objImage.GetComponent<tk2dSprite>().SetSprite("silver coin");
			objImage.transform.localScale=new Vector3(1.0f,1.0f,0.0f);
			objImage.transform.position=GameObject.Find("Col_20cents").transform.position;
			objImage.SortingOrder=16;
			currencyPrefab.AddComponent<DollarNoteScript>();
			currencyPrefab.AddComponent<CoinsMovingeffect>();
			currencyPrefab.GetComponent<BoxCollider>().size=new Vector2(0.6f,0.6f);
			GameObject.Find("Col_20cents").GetComponent<BoxCollider>().enabled=false;
			ReturnNote.Add(currencyPrefab);
			
		}
		while(GameManager.Instance.balance>=0.1f){
			GameManager.Instance.balance-=0.1f;
			GameObject currencyPrefab=new GameObject("Return");
			GameManager.Instance.totalNotes++;
			currencyPrefab.transform.parent=this.gameObject.transform;
			
			tk2dSprite objImage=currencyPrefab.AddComponent<tk2dSprite>();
			objImage.GetComponent<tk2dSprite>().Collection=this.gameObject.GetComponent<tk2dSprite>().Collection;
			objImage.GetComponent<tk2dSprite>().SetSprite("silver coin");
			objImage.transform.localScale=new Vector3(1.0f,1.0f,0.0f);
			objImage.transform.position=GameObject.Find("Col_10cents").transform.position;
			objImage.SortingOrder=16;
			currencyPrefab.AddComponent<DollarNoteScript>();
			currencyPrefab.AddComponent<CoinsMovingeffect>();
			currencyPrefab.GetComponent<BoxCollider>().size=new Vector2(0.6f,0.6f);
			GameObject.Find("Col_10cents").GetComponent<BoxCollider>().enabled=false;
			ReturnNote.Add(currencyPrefab);
			
		}
		while(GameManager.Instance.balance>=0.05f){
			GameManager.Instance.balance-=0.05f;
			GameObject currencyPrefab=new GameObject("Return");
			GameManager.Instance.totalNotes++;
			currencyPrefab.transform.parent=this.gameObject.transform;
			
			tk2dSprite objImage=currencyPrefab.AddComponent<tk2dSprite>();
			objImage.GetComponent<tk2dSprite>().Collection=this.gameObject.GetComponent<tk2dSprite>().Collection;
			objImage.GetComponent<tk2dSprite>().SetSprite("golden coin");
			objImage.transform.localScale=new Vector3(1.0f,1.0f,0.0f);
			objImage.transform.position=GameObject.Find("Col_5cents").transform.position;
			objImage.SortingOrder=16;
			currencyPrefab.AddComponent<DollarNoteScript>();
			currencyPrefab.AddComponent<CoinsMovingeffect>();
			currencyPrefab.GetComponent<BoxCollider>().size=new Vector2(0.6f,0.6f);
			GameObject.Find("Col_5cents").GetComponent<BoxCollider>().enabled=false;
			ReturnNote.Add(currencyPrefab);
			
		}
		while(GameManager.Instance.balance>=0.01f){
			GameManager.Instance.balance-=0.01f;
			GameObject currencyPrefab=new GameObject("Return");
			GameManager.Instance.totalNotes++;
			currencyPrefab.transform.parent=this.gameObject.transform;
			
			tk2dSprite objImage=currencyPrefab.AddComponent<tk2dSprite>();
			objImage.GetComponent<tk2dSprite>().Collection=this.gameObject.GetComponent<tk2dSprite>().Collection;
			objImage.GetComponent<tk2dSprite>().SetSprite("golden coin");
			objImage.transform.localScale=new Vector3(1.0f,1.0f,0.0f);
			objImage.transform.position=GameObject.Find("Col_1cents").transform.position;
			objImage.SortingOrder=16;
			currencyPrefab.AddComponent<DollarNoteScript>();
			currencyPrefab.AddComponent<CoinsMovingeffect>();
			currencyPrefab.GetComponent<BoxCollider>().size=new Vector2(0.6f,0.6f);
			GameObject.Find("Col_1cents").GetComponent<BoxCollider>().enabled=false;
			ReturnNote.Add(currencyPrefab);
			
		}
		// Tells the level manager that the change objects are in place.
		levelMngr.balanceCalculated();
	}
	
	/// <summary>
	/// Clears every child first, then greedily uses 100, 50, 20 and 10; a last loop adds tens until
	/// the remainder is no longer positive, which rounds the bill up. For example, 137.5 gives 100,
	/// 20, 10 and a final 10, leaving -2.5 and a paymentByCustomer of 140.
	/// </summary>
	void cashTransaction(){
		int len=this.gameObject.transform.childCount;
		// Destroys children from the last index down; this removes earlier payment notes and any
		// change objects too, since both are parented here.
		for(int i=len-1;i>=0;i--){
			Destroy(this.transform.GetChild(i).gameObject);
		}
		xPosition=0.14f;
		totalBill=GameManager.Instance.totalBill;
		Debug.Log(">>>>>>> TOTAL BILL " + totalBill);
		// totalNotes is added to without a reset here; only deductBill sets it back to zero.
		while(totalBill>=100) {
				GameManager.Instance.totalNotes++;
				Debug.Log("TB:"+totalBill);
				totalBill=totalBill-100;
				// paymentByCustomer grows by each note's value, so it ends as the rounded-up
				// amount handed over.
				GameManager.Instance.paymentByCustomer=GameManager.Instance.paymentByCustomer+100;
				GameObject currencyPrefab=new GameObject("100");
				currencyPrefab.transform.parent=this.gameObject.transform;
				
				tk2dSprite objImage=currencyPrefab.AddComponent<tk2dSprite>();
				objImage.GetComponent<tk2dSprite>().Collection=this.gameObject.GetComponent<tk2dSprite>().Collection;
				objImage.GetComponent<tk2dSprite>().SetSprite("100");
				objImage.transform.localScale=new Vector3(1.0f,1.0f,0.0f);
				objImage.transform.localPosition=new Vector3(xPosition,0.5f,0.0f);
				xPosition += 0.6f;
				objImage.SortingOrder=16;
				currencyPrefab.AddComponent<DollarNoteScript>();
				CurrencyNote.Add(currencyPrefab);
			}
		 
			while(totalBill>=50){
				Debug.Log("TB:"+totalBill);
				GameManager.Instance.totalNotes++;
				totalBill=totalBill-50;
				GameManager.Instance.paymentByCustomer=GameManager.Instance.paymentByCustomer+50;
				GameObject currencyPrefab=new GameObject("50");
				currencyPrefab.transform.parent=this.gameObject.transform;
				
				tk2dSprite objImage=currencyPrefab.AddComponent<tk2dSprite>();
				objImage.GetComponent<tk2dSprite>().Collection=this.gameObject.GetComponent<tk2dSprite>().Collection;
				objImage.GetComponent<tk2dSprite>().SetSprite("50");
				objImage.transform.localScale=new Vector3(1.0f,1.0f,0.0f);
				objImage.transform.localPosition=new Vector3(xPosition,0.5f,0.0f);
				xPosition += 0.6f;
				objImage.SortingOrder=16;
				currencyPrefab.AddComponent<DollarNoteScript>();
				CurrencyNote.Add(currencyPrefab);
			}
			
			while(totalBill>=20){
				Debug.Log("TB:"+totalBill);
				GameManager.Instance.totalNotes++;
				totalBill=totalBill-20;
				GameObject currencyPrefab=new GameObject("20");
				GameManager.Instance.paymentByCustomer=GameManager.Instance.paymentByCustomer+20;
				currencyPrefab.transform.parent=this.gameObject.transform;
				
				tk2dSprite objImage=currencyPrefab.AddComponent<tk2dSprite>();
				objImage.GetComponent<tk2dSprite>().Collection=this.gameObject.GetComponent<tk2dSprite>().Collection;
				objImage.GetComponent<tk2dSprite>().SetSprite("20");
				objImage.transform.localScale=new Vector3(1.0f,1.0f,0.0f);
				objImage.transform.localPosition=new Vector3(xPosition,0.5f,0.0f);
				xPosition += 0.6f;
				objImage.SortingOrder=16;
				currencyPrefab.AddComponent<DollarNoteScript>();
				CurrencyNote.Add(currencyPrefab);
			}
			while(totalBill>=10){
				Debug.Log("TB:"+totalBill);
				GameManager.Instance.totalNotes++;
				totalBill=totalBill-10;
				GameObject currencyPrefab=new GameObject("10");
				GameManager.Instance.paymentByCustomer=GameManager.Instance.paymentByCustomer+10;
				currencyPrefab.transform.parent=this.gameObject.transform;
				
				tk2dSprite objImage=currencyPrefab.AddComponent<tk2dSprite>();
				objImage.GetComponent<tk2dSprite>().Collection=this.gameObject.GetComponent<tk2dSprite>().Collection;
				objImage.GetComponent<tk2dSprite>().SetSprite("10");
				objImage.transform.localScale=new Vector3(1.0f,1.0f,0.0f);
				objImage.transform.localPosition=new Vector3(xPosition,0.5f,0.0f);
				xPosition += 0.6f;
				objImage.SortingOrder=16;
				currencyPrefab.AddComponent<DollarNoteScript>();
				CurrencyNote.Add(currencyPrefab);
			}
			// Runs at most once, because the remainder is below 10 after the previous loop; a bill
			// of whole tens skips it.
			while(totalBill>0){
				Debug.Log("TB:"+totalBill);
				GameManager.Instance.totalNotes++;
				totalBill=totalBill-10;
				GameObject currencyPrefab=new GameObject("10");
				GameManager.Instance.paymentByCustomer=GameManager.Instance.paymentByCustomer+10;
				currencyPrefab.transform.parent=this.gameObject.transform;
				
				tk2dSprite objImage=currencyPrefab.AddComponent<tk2dSprite>();
				objImage.GetComponent<tk2dSprite>().Collection=this.gameObject.GetComponent<tk2dSprite>().Collection;
				objImage.GetComponent<tk2dSprite>().SetSprite("10");
				objImage.transform.localScale=new Vector3(1.0f,1.0f,0.0f);
				objImage.transform.localPosition=new Vector3(xPosition,0.5f,0.0f);
				xPosition += 0.6f;
				objImage.SortingOrder=16;
				currencyPrefab.AddComponent<DollarNoteScript>();
				CurrencyNote.Add(currencyPrefab);
			}
		
			// Enables the RecieveCash button only after all notes exist.
			GameObject.Find("RecieveCash").GetComponent<tk2dButton>().enabled=true;
	}
	
	/// <summary>
	/// Disables the button's click, swaps to the card sprite, adds Drag and SwipeCard, centres its
	/// collider and slides CCMachineObj to y -3.77 over 0.5 s.
	/// </summary>
	void cardTransaction(){
		paymentBtn.GetComponent<tk2dButton>().enabled=false;
		paymentBtn.GetComponent<tk2dSprite>().SetSprite("CARD-B");
		paymentBtn.AddComponent<Drag>();
		paymentBtn.GetComponent<BoxCollider>().center=new Vector3(0,0,0);
		paymentBtn.GetComponent<tk2dSprite>().SortingOrder=16;
	
		iTween.MoveTo(GameObject.Find("CCMachineObj"),iTween.Hash("y",-3.77f,"time",0.5f,"easeType",iTween.EaseType.easeInOutBack));
	
		paymentBtn.AddComponent<SwipeCard>();
	}
	
	
}
