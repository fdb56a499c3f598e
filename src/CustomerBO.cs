/*
 * Builds one shop customer as a tree of 2D Toolkit sprites: a body with face and expression, a
 * trolley holding a bag, an order bubble and a patience bar. The constructor also picks the
 * payment mode and a look. After that, the level code drives the customer through the public
 * methods: showNextItem reveals the order's items one at a time. The patience methods start, stop
 * and reset a TimerScript on the bar, and that timer holds a reference back to this customer.
 * patienceLevelChanged swaps mood sprites and effects, and every sprite borrows its collection
 * from scene objects that must already exist.
 */
using System;
using UnityEngine;


public class CustomerBO {
	public PaymentMode paymentMode;
	public OrderBO order;
	public GameObject customerObject;
	public GameObject customerBody;
	public GameObject customerFace;
	public GameObject trolley;
	public GameObject expression;
	GameObject orderBubble;
	GameObject itemDemand;
	GameObject bag;
	GameObject patienceBar;
	GameObject patienceBarBG;
	/// <summary>
	/// A number from 1 to 4 that picks the sprite set, e.g. 2 gives "customer_2_body",
	/// "customer_2_face" and "customer_2_sad".
	/// </summary>
	int customerImgNo;
	/// <summary>
	/// Index into order.items of the item that showNextItem will show next.
	/// </summary>
	int currentItem;
	public int patience;
	int expressionImgNo;
	
	public CustomerBO(int number) {
		patience=GameManager.Instance.PATIENCE_TIME;
		// While the saved "CCMACHINE_LOCKED" flag reads false, the mode is random; otherwise every
		// customer pays cash.
		if(PlayerPrefsX.GetBool("CCMACHINE_LOCKED")==false) {
			// Random.Range with int bounds excludes the upper bound, so this gives 1 or 2, which
			// makes cash and card equally likely.
			int payMode = UnityEngine.Random.Range(1,3);
			if(payMode==1) {
				paymentMode=PaymentMode.Cash;
			}
			else {
				paymentMode=PaymentMode.Card;
			}
		}
		else {
			paymentMode=PaymentMode.Cash;
		}
		customerObject=new GameObject("Customer"+(number+1));
		// Starts off to the left of the view, ready to walk in.
		customerObject.transform.position=new Vector3(-9.0f,0.5f,0.0f);
		// Rerolls until the look differs from the last customer's look, so two customers in a row
		// never look the same; this only ends because there are four choices.
		do {
			customerImgNo=UnityEngine.Random.Range(1,5);
		}while(customerImgNo==GameManager.Instance.lastCustomerImage);
		GameManager.Instance.lastCustomerImage=customerImgNo;
		customerBody=new GameObject("Customer"+(number+1)+"_image");
		customerBody.transform.parent=customerObject.transform;
		tk2dSprite customerBodySprite=customerBody.AddComponent<tk2dSprite>();
		// All sprites borrow the sprite collection of the scene's "Calculator" object, so that
		// object must exist before any customer is built.
		customerBodySprite.GetComponent<tk2dSprite>().Collection = GameObject.Find("Calculator").GetComponent<tk2dSprite>().Collection;
		customerBodySprite.GetComponent<tk2dSprite>().SetSprite("customer_"+customerImgNo+"_body");
		customerBodySprite.transform.localScale=new Vector3(1,1,1);
		customerBodySprite.transform.localPosition= new Vector3(0.0f, 0.0f, 1.0f);
		// The sorting orders stack the face (10), then the body (11), then the expression (12) on
		// top.
		customerBodySprite.SortingOrder=11;
		// The walk animation moves the body and keeps running until stopWalkEffect turns it off.
		customerBody.AddComponent<Animator>().runtimeAnimatorController = Resources.Load("CustomerMove", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
		customerFace=new GameObject("Customer"+(number+1)+"_face");
		customerFace.transform.parent=customerBody.transform;
		tk2dSprite customerFaceSprite=customerFace.AddComponent<tk2dSprite>();
		customerFaceSprite.GetComponent<tk2dSprite>().Collection = GameObject.Find("Calculator").GetComponent<tk2dSprite>().Collection;
		customerFaceSprite.GetComponent<tk2dSprite>().SetSprite("customer_"+customerImgNo+"_face");
		customerFaceSprite.transform.localScale=new Vector3(1,1,1);
		customerFaceSprite.transform.localPosition= new Vector3(0.0f, 0.0f, 1.0f);
		customerFaceSprite.SortingOrder=10;
		expression=new GameObject("expression");
		tk2dSprite expressionSprite=expression.AddComponent<tk2dSprite>();
		expressionSprite.GetComponent<tk2dSprite>().Collection = GameObject.Find("Calculator").GetComponent<tk2dSprite>().Collection;
		expression.transform.parent=customerFace.transform;
		expressionSprite.GetComponent<tk2dSprite>().SetSprite("customer_"+customerImgNo+"_smile");
		expressionSprite.transform.localPosition=new Vector2(0,0);
		expressionSprite.SortingOrder=12;
		
		trolley=new GameObject("troley");
		trolley.transform.parent=customerObject.transform;
		tk2dSprite trolleyImage=trolley.AddComponent<tk2dSprite>();
		// The trolley and the bag are built hidden, so other code has to enable their renderers
		// through getTrolley and getBag.
		trolley.GetComponent<MeshRenderer>().enabled=false;
		trolleyImage.GetComponent<tk2dSprite>().Collection = GameObject.Find("Calculator").GetComponent<tk2dSprite>().Collection;
		trolleyImage.GetComponent<tk2dSprite>().SetSprite("basket");
		trolleyImage.transform.localScale=new Vector3(1,1,1);
		trolleyImage.transform.localPosition= new Vector3(1.56f, -1.22f, 0.0f);
		trolleyImage.SortingOrder=11;
		bag=new GameObject("bag");
		bag.transform.parent=trolley.transform;
		tk2dSprite bagImage=bag.AddComponent<tk2dSprite>();
		bag.GetComponent<MeshRenderer>().enabled=false;
		// The box collider is 0.3 by 0.3 units and stays on the bag even while the bag is hidden.
		bag.AddComponent<BoxCollider>().size=new Vector2(0.3f,0.3f);

		bagImage.GetComponent<tk2dSprite>().Collection = GameObject.Find("Calculator").GetComponent<tk2dSprite>().Collection;
		bagImage.GetComponent<tk2dSprite>().SetSprite("shoppingBag");
		bagImage.transform.localScale=new Vector3(1,1,1);
		bagImage.transform.localPosition= new Vector3(-0.59f, 0.12f);
		bagImage.SortingOrder=10;
		GameObject p1= new GameObject("p1");
		p1.transform.parent=bag.transform;
		tk2dSprite p1Image=p1.AddComponent<tk2dSprite>();
		p1Image.GetComponent<tk2dSprite>().Collection = GameObject.Find("Calculator").GetComponent<tk2dSprite>().Collection;
		p1Image.GetComponent<tk2dSprite>().SetSprite("4");
		p1Image.transform.localScale=new Vector3(1,1,1);
		p1Image.transform.localPosition= new Vector3(-0.1182554f,1.358209f);
		p1Image.SortingOrder=10;
		GameObject p2= new GameObject("p2");
		p2.transform.parent=bag.transform;
		tk2dSprite p2Image=p2.AddComponent<tk2dSprite>();
		p2Image.GetComponent<tk2dSprite>().Collection = GameObject.Find("Calculator").GetComponent<tk2dSprite>().Collection;
		p2Image.GetComponent<tk2dSprite>().SetSprite("4");
		p2Image.transform.localScale=new Vector3(1,1,1);
		p2Image.transform.localPosition= new Vector3(0.1963001f,0.52247f);
		p2Image.SortingOrder=10;
		orderBubble=new GameObject("orderBubble");
		tk2dSprite orderBubbleImage=orderBubble.AddComponent<tk2dSprite>();
		orderBubbleImage.GetComponent<tk2dSprite>().Collection = GameObject.Find("Calculator").GetComponent<tk2dSprite>().Collection;
		orderBubble.transform.parent=customerObject.transform;
		orderBubbleImage.GetComponent<tk2dSprite>().SetSprite("DemandBubble");
		// The bubble starts at zero scale, so the ScaleTo in showNextItem grows it from nothing to
		// full size in half a second.
		orderBubbleImage.transform.localScale=new Vector2(0.0f,0.0f);
		orderBubbleImage.GetComponent<tk2dSprite>().scale=new Vector3(1.1f, 1.1f, 1.0f);
		orderBubbleImage.transform.localPosition=new Vector3(-0.41f, 0.45f, 0.0f);
		orderBubbleImage.SortingOrder=11;	
		orderBubble.GetComponent<Renderer>().enabled=false;
		orderBubble.AddComponent<Animator>().runtimeAnimatorController = Resources.Load("showDemandAnim", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
		// The bubble is fully hidden and its animator is off until something turns them on.
		orderBubble.GetComponent<Animator>().enabled=false;

		
		patienceBar=new GameObject("patienceBar");
		patienceBarBG=new GameObject("patienceBarWhite bg");
		// Gives the timer a reference back to this customer so it can report patience changes.
		patienceBar.AddComponent<TimerScript>().customer=this;
		
		tk2dSprite patienceBarImage=patienceBar.AddComponent<tk2dSprite>();
		tk2dSprite patienceBarBGImage=patienceBarBG.AddComponent<tk2dSprite>();
		patienceBarImage.GetComponent<tk2dSprite>().Collection = GameObject.Find("Calculator").GetComponent<tk2dSprite>().Collection;
		patienceBarBGImage.GetComponent<tk2dSprite>().Collection = GameObject.Find("Calculator").GetComponent<tk2dSprite>().Collection;
		patienceBar.transform.parent=customerObject.transform;
		patienceBarBG.transform.parent=customerObject.transform;
		patienceBarImage.GetComponent<tk2dSprite>().SetSprite("patienceBarWhite");
		patienceBarBGImage.GetComponent<tk2dSprite>().SetSprite("patienceBarWhite bg");
		patienceBarImage.transform.localScale=new Vector3(0.45f, 0.5f, 1.0f);
		patienceBarBGImage.transform.localScale=new Vector3(0.45f, 0.5f, 1.0f);
		patienceBarImage.transform.localPosition= new Vector3(-2.72f, 0.11f, 0.0f);
		patienceBarBGImage.transform.localPosition= new Vector3(-2.72f, 0.9f, 0.0f);
		patienceBarImage.SortingOrder=9;
		patienceBarBGImage.SortingOrder=8;
		// The patience bar stays hidden until resetPatienceBar(true) shows it.
		patienceBarBG.GetComponent<Renderer>().enabled=false;
		patienceBar.GetComponent<Renderer>().enabled=false;
	}
	
	public GameObject getPatienceBar() {
		return patienceBar;
	}
	
	public GameObject getBag() {
		return bag;
	}
	public GameObject getTrolley() {
		return trolley;
	}
	/// <summary>
	/// The first call builds the demand sprite inside the bubble and grows the bubble; later calls
	/// only swap the sprite. With a three-item order, calls one to three show items[0], items[1]
	/// and items[2]. order must be set before the first call.
	/// </summary>
	public void showNextItem() {
		if(itemDemand==null) {
			
			iTween.ScaleTo(orderBubble, iTween.Hash("x",1,"y",1,"time",0.5f,"easeType",iTween.EaseType.linear));
			itemDemand=new GameObject("userDemand");
			itemDemand.transform.parent=orderBubble.transform;
			tk2dSprite itemDemandImage=itemDemand.AddComponent<tk2dSprite>();
			// Item images come from the "tempInventoryItem" collection, not the customer one.
			itemDemandImage.GetComponent<tk2dSprite>().Collection = GameObject.Find("tempInventoryItem").GetComponent<tk2dSprite>().Collection;
			itemDemandImage.transform.localScale=new Vector3(0.5f,0.5f,1);
			itemDemandImage.transform.localPosition=new Vector2(-0.02f,0.4f);
			
			itemDemandImage.SortingOrder=12;
			orderBubble.GetComponent<Renderer>().enabled=true;
		}
		GameObject.Find("gameplay_item_sparkle (5)").GetComponent<AudioSource>().Play();
		itemDemand.GetComponent<tk2dSprite>().SetSprite(order.items[currentItem].itemImage);

		currentItem++;
		
	}
	private void moveNeckBack() {
		Debug.Log("Inside move neck back");
		// Turns the face back to zero z rotation over 0.2 seconds.
		iTween.RotateTo(customerFace, iTween.Hash("z",0,"time",0.2f,"easeType",iTween.EaseType.linear));
		
	}
	public void moveToCounter() {
	}
	public void timerFinished() {
		// Stops this customer's timer first, then hands the timeout to the scene's LevelManager.
		patienceBar.GetComponent<TimerScript>().stopTimer();
		GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().timerFinished();
	}
	/// <summary>
	/// Shows or hides both bar sprites together. On true it stops and resets the timer, resets the
	/// mood to happy and restarts the timer; on false it only stops the timer.
	/// </summary>
	public void resetPatienceBar(bool e) {
		patienceBar.GetComponent<Renderer>().enabled = e;
		patienceBarBG.GetComponent<Renderer>().enabled = e;
		if(e == true) {
			patienceBar.GetComponent<TimerScript>().stopTimer();
			patienceBar.GetComponent<TimerScript>().resetTimer();
			patienceLevelChanged("CUSTOMER_EXP_HAPPY");
		}
		startPatienceBar(e);
	}
	public void startPatienceBar(bool e) {
		if(e == true) {
			patienceBar.GetComponent<TimerScript>().startTimer();
		}
		else {
			patienceBar.GetComponent<TimerScript>().stopTimer();
		}
	}
	public int getPatienceTime() {
		// Reads the current value straight from the bar's TimerScript.
		return patienceBar.GetComponent<TimerScript>().getTime();
	}
	/// <summary>
	/// Level strings that match none of the cases below leave the customer unchanged. Only the
	/// happy case clears the tint, shake and smoke that the angry case adds; a move to smile or sad
	/// keeps them.
	/// </summary>
	public void patienceLevelChanged(string level) {
		if(level == "CUSTOMER_EXP_SMILE") {
			expression.GetComponent<tk2dSprite>().SetSprite("customer_"+customerImgNo+"_smile");
		}
		else if(level =="CUSTOMER_EXP_SAD") {
			expression.GetComponent<tk2dSprite>().SetSprite("customer_"+customerImgNo+"_sad");
		}
		else if(level =="CUSTOMER_EXP_ANGRY") {
			// The face gets a light red tint: full red, with green and blue at about 0.78.
			customerFace.GetComponent<tk2dSprite>().color =new Color(1f,0.78039217f,0.78039217f,1.0f);
			GameObject.Find("AngrySmoke").GetComponent<ParticleSystem>().Play();
			// The scene holds a single "AngrySmoke" particle object for all customers; sorting
			// order 19 draws it above the customer's sprites.
			GameObject.Find("AngrySmoke").GetComponent<Renderer>().sortingOrder=19;
			expression.GetComponent<tk2dSprite>().SetSprite("customer_"+customerImgNo+"_angry");
			iTween.ShakePosition(customerFace,iTween.Hash("x",0.01f,"time",0.5f,"easeType",iTween.EaseType.linear,"loopType",iTween.LoopType.loop));
		}
		else if(level =="CUSTOMER_EXP_HAPPY") {
			expression.GetComponent<tk2dSprite>().SetSprite("customer_"+customerImgNo+"_happy");
			// iTween.Stop ends every tween on the face, including the looping shake.
			iTween.Stop(customerFace);
			GameObject.Find("AngrySmoke").GetComponent<ParticleSystem>().Stop();
			customerFace.GetComponent<tk2dSprite>().color=new Color(1f, 1f, 1f, 1.0f);
		}
	}
	
	public void showOrderBubble(bool e) {
		orderBubble.GetComponent<Renderer>().enabled=e;
		// itemDemand exists only after the first showNextItem call.
		itemDemand.GetComponent<Renderer>().enabled= e;
	}
	
	
	public void stopWalkEffect() {
		customerBody.GetComponent<Animator>().enabled=false;
		// Turning off the animator leaves the body where the walk left it, so the body is snapped
		// back to its parent's origin.
		customerBody.transform.localPosition= new Vector2(0.0f,0.0f);
	}
}
