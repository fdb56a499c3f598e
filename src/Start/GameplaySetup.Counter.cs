using System.Collections.Generic;
using UnityEngine;

// The counter of the gameplay scene (see GameplaySetup): the table an order item is dropped on, the
// register with its prompts, drawer and receipt, the customer's notes (CashRegisterScript), the
// cash tray with its slots, the calculator, the card machine and the scanner.
public static partial class GameplaySetup
{
	static void Counter (GameObject levelManager)
	{
		int counterItems = (int)GameManager.SortingOrder.CounterItems;
		SceneKit.Sprite ("Counter", "counter", 0f, -2.6f, (int)GameManager.SortingOrder.Counter);
		// The level manager puts an item that touches the table at (-1.93, -2.25).
		SceneKit.Box (SceneKit.Sprite ("TableCollider", "table", -1.5f, -2.2f, counterItems), 1.6f, 1f);

		// The register. Its prompts rest inside it and rise (world y 1.157) when the calculator asks.
		GameObject register = SceneKit.Sprite ("counterMachine", "counter_machine", -0.9f, -1.37f, counterItems);
		SceneKit.Sprite ("EnterPrice", "enter_price", 0f, 0f, counterItems, register);
		SceneKit.Sprite ("EnterCorrectPrice", "enter_correct_price", 0f, 0f, counterItems, register);
		SceneKit.Sprite ("EnterTotal", "enter_total", 0f, 0f, counterItems, register);
		// The cash receipt is printed at (-0.38, 1.53) above the register and handed to Col_Return.
		GameObject slip = SceneKit.Sprite ("billSlip", "empty", 10f, 10f, 13, register);
		slip.AddComponent<tk2dSpriteAnimator> ().enabled = false;
		SceneKit.Button ("drawer", "drawer", -0.9f, -1.75f, levelManager, "cashierDrawerPressed");

		CashRegister ();
		Calculator (levelManager);
		CardMachine (levelManager);
		Scanner ();
	}

	// The customer pays from CashTransaction: its notes (named by value) appear above the tray at
	// local (0.14 + 0.6 n, 0.5) and each goes to its Col_ slot. The register deletes every child of
	// CashTransaction, so it holds nothing of its own and the payment button stands apart.
	static void CashRegister ()
	{
		GameObject payment = SceneKit.Button ("paymentBtn", "hand_money", -0.48f, 0.19f, null, "paymentBtnPressed");
		GameObject cash = SceneKit.Sprite ("CashTransaction", "empty", -1.9f, 0.1f, 16);
		cash.GetComponent<Renderer> ().enabled = false;
		cash.GetComponent<tk2dSprite> ().Collection = new tk2dSpriteCollectionData ();
		CashRegisterScript register = cash.AddComponent<CashRegisterScript> ();
		register.CurrencyNote = new List<GameObject> ();
		register.ReturnNote = new List<GameObject> ();
		payment.GetComponent<tk2dButton> ().targetObject = cash;

		// The tray: notes above, coins below, each slot narrower than the gap a note (1 by 1) needs
		// to miss it from the next slot. The change for a bill is made at the slots (a 5 at
		// Col_10) and goes to Col_Return, above the open tray.
		GameObject tray = SceneKit.Sprite ("CashTray", "cash_tray", TrayX, -5.31f, 14);
		string[] notes = { "Col_100", "Col_50", "Col_20", "Col_10", "Col_1" };
		string[] coins = { "Col_50cents", "Col_20cents", "Col_10cents", "Col_5cents", "Col_1cents" };
		for (int i = 0; i < 5; i++) {
			SceneKit.Box (SceneKit.Sprite (notes [i], "slot_note", -1.6f + 0.8f * i, 0.35f, 15, tray), 0.5f, 0.5f);
			SceneKit.Box (SceneKit.Sprite (coins [i], "slot_coin", -1.6f + 0.8f * i, -0.45f, 15, tray), 0.5f, 0.5f);
		}
		SceneKit.Box (SceneKit.Sprite ("Col_Return", "return_lane", 1.6f, -0.2f, 13), 1f, 0.6f);
		SceneKit.Box (SceneKit.Sprite ("Col_billSlip", "return_lane", -1.7f, -0.9f, 13), 0.8f, 0.6f);
	}

	// The calculator slides in from the left; its keys are its children and each key sends to its
	// own CalculatorButtonScript.
	static void Calculator (GameObject levelManager)
	{
		GameObject calc = SceneKit.Sprite ("Calculator", "calculator", -6.42f, CalculatorY, (int)GameManager.SortingOrder.Machines);
		// Lends its sprite collection to the customers.
		calc.GetComponent<tk2dSprite> ().Collection = new tk2dSpriteCollectionData ();
		CalculatorScript script = calc.AddComponent<CalculatorScript> ();
		script.text = SceneKit.Text ("CalculatorText", "0", 2.3f, 0.8f, calc);

		string[][] rows = {
			new [] { "7", "8", "9", "Clear" },
			new [] { "4", "5", "6", "add" },
			new [] { "1", "2", "3", "RecieveCash" },
			new [] { "0", "point", "Total" },
		};
		for (int r = 0; r < rows.Length; r++)
			for (int c = 0; c < rows [r].Length; c++) {
				string name = rows [r] [c];
				GameObject key = SceneKit.Button (name, "calc_" + name, 1.5f + 0.55f * c, 0.35f - 0.45f * r, null, KeyMessage (name), calc);
				key.GetComponent<tk2dButton> ().targetObject = key;
				CalculatorButtonScript button = key.AddComponent<CalculatorButtonScript> ();
				int digit;
				if (int.TryParse (name, out digit))
					button.value = digit;
				button.calculator = calc;
				button.levelManager = levelManager;
				button.display = script.text;
			}
	}

	static string KeyMessage (string key)
	{
		switch (key) {
		case "point": return "decimalPressed";
		case "Clear": return "ClearPressed";
		case "add": return "addButtonPressed";
		case "RecieveCash": return "recieveCash";
		case "Total": return "totalBtn";
		default: return "buttonPressed";
		}
	}

	// The card machine: its picture on the counter (a store link while it is locked) and the machine
	// itself, which slides up for a card customer. The card goes to CardSlot, the slip to Col_billSlip.
	static void CardMachine (GameObject levelManager)
	{
		SceneKit.Button ("CCMachineImg", "pos", 1.9f, -2f, levelManager, "POSBtnPressed").GetComponent<tk2dSprite> ().SortingOrder = 12;

		GameObject machine = SceneKit.Obj ("CCMachineObj", CCMachineX, -7.08f);
		CCMachineScript script = machine.AddComponent<CCMachineScript> ();
		SceneKit.Sprite ("Posbottom", "pos_bottom", 0f, 0.3f, 12, machine);
		SceneKit.Sprite ("Posback", "pos_back", 0f, 0.7f, 14, machine);
		script.text = SceneKit.Text ("PosText", "0", 0f, 1.35f, machine);
		GameObject slot = SceneKit.Sprite ("CardSlot", "card_slot", 0.6f, 1.35f, 13, machine);
		SceneKit.Box (slot, 0.6f, 0.4f);
		slot.AddComponent<Animator> ().enabled = false;
		GameObject slip = SceneKit.Sprite ("POSbillSlip", "empty", 0.03f, 2.43f, 15, machine);
		slip.AddComponent<tk2dSpriteAnimator> ().enabled = false;

		for (int i = 0; i <= 9; i++) {
			float x = i == 0 ? 0f : -0.35f + 0.35f * ((i - 1) % 3);
			float y = i == 0 ? 0.05f : 0.95f - 0.3f * ((i - 1) / 3);
			PosKey ("Pos" + i, x, y, "buttonPressed", machine).value = i;
		}
		PosKey ("CC_Clear", -0.35f, 0.05f, "clear", machine);
		PosKey ("PosEnter", 0.35f, 0.05f, "enterBtnPressed", machine);
		PosKey ("PosPoint", 0.7f, 0.05f, "PointPressed", machine);
	}

	static CCButtonScript PosKey (string name, float x, float y, string message, GameObject machine)
	{
		GameObject key = SceneKit.Button (name, "pos_" + name, x, y, null, message, machine);
		key.GetComponent<tk2dButton> ().targetObject = key;
		CCButtonScript button = key.AddComponent<CCButtonScript> ();
		button.CCMachine = machine;
		return button;
	}

	// The bar code scanner, dragged over the price tag of the item on the table; it reads with
	// scannerTrans. It rests at the counter's right end, away from the tag.
	static void Scanner ()
	{
		GameObject scanner = SceneKit.Sprite ("barCodeObj", "barcode scanner", 2f, -3.5f, 13);
		ScannerScript script = scanner.AddComponent<ScannerScript> ();
		script.Price = GameObject.Find ("PriceTag");
		SceneKit.Box (SceneKit.Obj ("scannerTrans", 0f, 0.3f, scanner), 0.3f, 0.3f);
		SceneKit.Sprite ("ScannerLight", "scanner_light", 0f, 0.3f, 14, scanner).GetComponent<Renderer> ().enabled = false;
	}
}
