/*
 * Drives one reusable popup dialog. showDialog takes a DialogType, switches and reskins the shared
 * background, icon, title, text and four button objects, lines the buttons up in a row, moves the
 * dialog into place and plays a punch-scale tween. The chosen type is stored, and the press
 * handlers read it later to route each press to LevelManagerScript, MainMenuScript, CarScene or a
 * store or menu object. Some routes also depend on the scene recorded by setFromScene. Handlers
 * put the dialog away by moving it to x -11 or -12 instead of deactivating it. For the
 * level-complete type, a coroutine counts the coin total up in steps and then reveals the buttons
 * one by one with sounds.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The child objects below are set from outside this class and are shared by every dialog type, so
/// a showDialog branch must set the active state, sprite and text of every child it relies on.
/// </summary>
public class DialogScript : MonoBehaviour
{
	/// <summary>
	/// Selects which showDialog branch configures the children and which block each press handler
	/// runs.
	/// </summary>
	public enum DialogType
	{
		PauseDialog,
		GameOverDialog,
		LevelCompleteDialog,
		NewItemRequiredDialog,
		AutoServeEarnedDialog,
		RateUsDialog,
		ExitDialog,
		InsufficientCoinsDialog,
		PurchaseSuccessDialog,
		RestartGameDialog,
		HelpDialog,
		UnlockCCMachineDialog,
		UnlockScannerDialog,
		PurchaseCoinsDialogs
	}

	public GameObject bg;

	public GameObject icon;

	public GameObject title;

	public GameObject text;

	public GameObject button1;

	public GameObject button2;

	public GameObject button3;

	public GameObject button4;

	public GameObject closeBtn;

	/// <summary>
	/// Main message line for most types; its text, font size, and sometimes its local position and
	/// color are overwritten per dialog.
	/// </summary>
	public GameObject writtenText;

	/// <summary>
	/// Parent whose first three children hold TextMesh labels for earned coins, bonus coins and the
	/// running total in the level-complete dialog.
	/// </summary>
	public GameObject texts;

	/// <summary>
	/// Set by showDialog and read by every press handler, so a press always acts on the most
	/// recently shown type.
	/// </summary>
	private DialogScript.DialogType type;

	/// <summary>
	/// Must be set through setFromScene before showing RateUsDialog or NewItemRequiredDialog,
	/// because those paths pick the menu, gameplay or car scene object from it; until then it holds
	/// the first SceneName member.
	/// </summary>
	private GameManager.SceneName fromScene;

	/// <summary>
	/// Coins counted so far by totalCoinsCounter; it is shared across its chained coroutine runs
	/// and reset to 0 when counting finishes.
	/// </summary>
	private int localCoinCounter;

	public void setFromScene(GameManager.SceneName scene)
	{
	    fromScene = scene;
	}

	/// <summary>
	/// Gives the background order 21 and every other child 22 so the background draws beneath them.
	/// Start runs before this object's first Update, so if showDialog is called in the same frame
	/// the object becomes active, the bg sprite set here replaces the one showDialog chose.
	/// </summary>
	private void Start()
	{
	    bg.GetComponent<tk2dSprite>().SetSprite("DialogBox_Large");
	    base.gameObject.GetComponent<Renderer>().sortingOrder = (int)GameManager.SortingOrder.Dialogs;
	    bg.GetComponent<Renderer>().sortingOrder = 21;
	    icon.GetComponent<Renderer>().sortingOrder = 22;
	    title.GetComponent<Renderer>().sortingOrder = 22;
	    text.GetComponent<Renderer>().sortingOrder = 22;
	    button1.GetComponent<Renderer>().sortingOrder = 22;
	    button2.GetComponent<Renderer>().sortingOrder = 22;
	    button3.GetComponent<Renderer>().sortingOrder = 22;
	    button4.GetComponent<Renderer>().sortingOrder = 22;
	    closeBtn.GetComponent<Renderer>().sortingOrder = 22;
	    writtenText.GetComponent<Renderer>().sortingOrder = 22;
	}

	private void Update()
	{
	}

	/// <summary>
	/// Each branch switches children on or off, sets sprites and text, and picks the dialog
	/// position and the first button's x and y; the shared tail then places the buttons and plays
	/// the tween. Children and local positions a branch does not touch keep whatever the previous
	/// dialog left.
	/// </summary>
	public void showDialog(DialogScript.DialogType t)
	{
		this.type = t;
		Vector2 dialogPosition = new Vector2(0f, 0f);
		float buttonY = 0f;
		float buttonX = 0f;
		// Pause uses home, continue and restart on buttons 1 to 3; with buttonX -1.46 they land at
		// x -1.46, 0 and 1.46.
		if (this.type == DialogScript.DialogType.PauseDialog)
		{
			this.icon.SetActive(false);
			this.title.SetActive(false);
			this.button4.SetActive(false);
			this.writtenText.SetActive(false);
			this.texts.SetActive(false);
			this.button1.SetActive(true);
			this.button2.SetActive(true);
			this.button3.SetActive(true);
			this.closeBtn.SetActive(false);
			this.text.SetActive(false);
			this.bg.GetComponent<Renderer>().enabled = true;
			this.writtenText.SetActive(true);
			this.writtenText.GetComponent<TextMesh>().text = "Game Paused";
			this.writtenText.GetComponent<TextMesh>().fontSize = 60;
			this.bg.GetComponent<tk2dSprite>().SetSprite("DialogBox_Large");
			this.button1.GetComponent<tk2dSprite>().SetSprite("gp_home_btn");
			this.button2.GetComponent<tk2dSprite>().SetSprite("gp_continue_btn ");
			this.button3.GetComponent<tk2dSprite>().SetSprite("gp_restartr_btn");
			buttonX = -1.46f;
			dialogPosition.x = 0f;
			dialogPosition.y = 0f;
			buttonY = -2.03f;
		}
		else if (this.type == DialogScript.DialogType.GameOverDialog)
		{
			this.icon.SetActive(false);
			this.closeBtn.SetActive(false);
			this.title.SetActive(false);
			this.writtenText.SetActive(false);
			this.button4.SetActive(false);
			this.texts.SetActive(false);
			this.button1.SetActive(true);
			this.button2.SetActive(true);
			this.button3.SetActive(true);
			this.button4.SetActive(true);
			this.button1.AddComponent<ButtonEffect>();
			this.button2.AddComponent<ButtonEffect>();
			this.button3.AddComponent<ButtonEffect>();
			this.button4.AddComponent<ButtonEffect>();
			this.text.SetActive(false);
			this.bg.GetComponent<Renderer>().enabled = true;
			this.writtenText.SetActive(true);
			this.writtenText.GetComponent<TextMesh>().text = "Game Over";
			this.writtenText.GetComponent<TextMesh>().fontSize = 60;
			this.bg.GetComponent<tk2dSprite>().SetSprite("DialogBox_Large");
			this.button1.GetComponent<tk2dSprite>().SetSprite("gp_home_btn");
			this.button2.GetComponent<tk2dSprite>().SetSprite("video");
			this.button3.GetComponent<tk2dSprite>().SetSprite("gp_restartr_btn");
			this.button4.GetComponent<tk2dSprite>().SetSprite("gp_store_btn");
			// All four buttons are used here; starting at -2.1, the 1.46 step places them at -2.1,
			// -0.64, 0.82 and 2.28.
			buttonX = -2.1f;
			dialogPosition.x = 0f;
			dialogPosition.y = 0f;
			buttonY = -2.03f;
		}
		else if (this.type == DialogScript.DialogType.LevelCompleteDialog)
		{
			// Level complete starts with every button hidden. totalCoinsCounter reveals buttons 1
			// to 3, and button 4 unless this is the last level, once the total has finished
			// counting.
			UnityEngine.Debug.LogError("check");
			this.icon.SetActive(false);
			this.closeBtn.SetActive(false);
			this.title.SetActive(false);
			this.button3.SetActive(false);
			this.writtenText.SetActive(false);
			this.texts.SetActive(true);
			this.bg.GetComponent<Renderer>().enabled = true;
			this.text.SetActive(true);
			this.button1.SetActive(false);
			this.button2.SetActive(false);
			this.button4.SetActive(false);
			this.text.GetComponent<tk2dSprite>().SetSprite("levelComplete_title");
			this.bg.GetComponent<tk2dSprite>().SetSprite("levelcomplete_dialog");
			this.button1.GetComponent<tk2dSprite>().SetSprite("gp_home_btn");
			this.button2.GetComponent<tk2dSprite>().SetSprite("video");
			this.button3.GetComponent<tk2dSprite>().SetSprite("gp_restartr_btn");
			this.button4.GetComponent<tk2dSprite>().SetSprite("gp_forwaord _btn");
			// Earned and bonus are shown as they are, while the animated total starts from the
			// previously earned amount.
			int coinsBonus = GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().getCoinsBonus();
			int previousCoins = GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().getPreviouslyEarnedCoins();
			int earnedCoins = GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().getCoinsEarned();
			this.texts.transform.GetChild(0).gameObject.GetComponent<TextMesh>().text = earnedCoins.ToString();
			this.texts.transform.GetChild(0).gameObject.GetComponent<Renderer>().sortingOrder = 22;
			this.texts.transform.GetChild(1).gameObject.GetComponent<TextMesh>().text = coinsBonus.ToString();
			this.texts.transform.GetChild(1).gameObject.GetComponent<Renderer>().sortingOrder = 22;
			// Child 2 gets no text here; totalCoinsCounter fills it on every counting step.
			this.texts.transform.GetChild(2).gameObject.GetComponent<Renderer>().sortingOrder = 22;
			UnityEngine.Debug.Log("Previous coins in dialog **" + previousCoins);
			UnityEngine.Debug.Log("Current coins in dialog **" + earnedCoins);
			// The counter runs up to earned plus bonus and shows that added to previousCoins; for
			// example, 200 previous, 30 earned and 15 bonus end at 245.
			base.StartCoroutine(this.totalCoinsCounter(previousCoins, earnedCoins + coinsBonus));
			buttonX = -2.07f;
			dialogPosition.x = 0f;
			dialogPosition.y = 0f;
			buttonY = -2.14f;
		}
		else if (this.type == DialogScript.DialogType.NewItemRequiredDialog)
		{
			// This version shows a fixed message; the overload that takes a rack name builds the
			// message from that name instead. Only button 2 is active, at x 0 (-1.46 + 1.46).
			this.icon.SetActive(false);
			this.closeBtn.SetActive(false);
			this.title.SetActive(false);
			this.button1.SetActive(false);
			this.button3.SetActive(false);
			this.button4.SetActive(false);
			this.text.SetActive(false);
			this.texts.SetActive(false);
			this.writtenText.SetActive(true);
			this.button2.SetActive(true);
			this.bg.GetComponent<Renderer>().enabled = true;
			this.bg.GetComponent<tk2dSprite>().SetSprite("DialogBox_Large");
			this.button2.GetComponent<tk2dSprite>().SetSprite("GoToStoreBtn");
			this.writtenText.GetComponent<TextMesh>().text = "Hey!! \n Here is new inventory. \n  Unlock it!!";
			dialogPosition.x = 0f;
			dialogPosition.y = 0f;
			buttonY = -1.44f;
			buttonX = -1.46f;
		}
		else if (this.type == DialogScript.DialogType.AutoServeEarnedDialog)
		{
			// No numbered button is active, only the close button; closing reports the earned auto
			// serve to LevelManagerScript.
			this.icon.SetActive(true);
			this.text.SetActive(false);
			this.title.SetActive(false);
			this.button1.SetActive(false);
			this.button2.SetActive(false);
			this.button3.SetActive(false);
			this.button4.SetActive(false);
			this.texts.SetActive(false);
			this.bg.GetComponent<Renderer>().enabled = true;
			this.closeBtn.SetActive(true);
			this.writtenText.SetActive(true);
			this.icon.GetComponent<tk2dSprite>().SetSprite("autoserve2");
			this.icon.transform.localPosition = new Vector2(1.455544f, -0.4893774f);
			this.bg.GetComponent<tk2dSprite>().SetSprite("DialogBox_Large");
			this.writtenText.GetComponent<TextMesh>().text = "Use auto serve to automatically \n fulfill customer order & \n  accept payment";
			this.writtenText.GetComponent<TextMesh>().fontSize = 34;
			dialogPosition.x = 0f;
			dialogPosition.y = 0.44f;
			buttonY = -1.44f;
			buttonX = -1.46f;
		}
		else if (this.type == DialogScript.DialogType.RateUsDialog)
		{
			// The menu or gameplay underneath is switched off while rating is asked, and each of
			// the three buttons switches it back on for the same fromScene. With any other scene
			// value, nothing is disabled or restored.
			if (this.fromScene == GameManager.SceneName.MainMenu)
			{
				GameObject.Find("MainMenu").GetComponent<MainMenuScript>().enableMenu(false);
			}
			else if (this.fromScene == GameManager.SceneName.Gameplay)
			{
				GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().enableGameplay(false);
			}
			this.icon.SetActive(false);
			this.writtenText.SetActive(false);
			this.closeBtn.SetActive(false);
			this.texts.SetActive(false);
			this.button4.SetActive(false);
			this.title.SetActive(true);
			this.button1.SetActive(true);
			this.button2.SetActive(true);
			this.button3.SetActive(true);
			this.bg.GetComponent<Renderer>().enabled = true;
			this.text.SetActive(false);
			this.bg.GetComponent<tk2dSprite>().SetSprite("DialogBox_Large");
			this.button1.GetComponent<tk2dSprite>().SetSprite("gp_rate us_btn");
			this.button2.GetComponent<tk2dSprite>().SetSprite("gp_latter_btn");
			this.button3.GetComponent<tk2dSprite>().SetSprite("gp_no_btn");
			this.title.GetComponent<tk2dSprite>().SetSprite("RateUs_title");
			this.writtenText.SetActive(true);
			this.writtenText.GetComponent<TextMesh>().text = "We are passionate to bring out the \n best gameing experience for you. A good\n rating along with your suggestion\n helps us with motivation and financially\n supports us to put more effort on quality.";
			this.writtenText.GetComponent<TextMesh>().fontSize = 26;
			dialogPosition.x = 0f;
			dialogPosition.y = 0f;
			buttonY = -1.36f;
			buttonX = -1.46f;
		}
		else if (this.type == DialogScript.DialogType.ExitDialog)
		{
			// Yes and no sit on buttons 1 and 3 at x -1.46 and 1.46, leaving the middle slot
			// empty.
			this.icon.SetActive(false);
			this.writtenText.SetActive(false);
			this.closeBtn.SetActive(false);
			this.title.SetActive(false);
			this.button2.SetActive(false);
			this.button4.SetActive(false);
			this.button1.SetActive(true);
			this.button3.SetActive(true);
			this.bg.GetComponent<Renderer>().enabled = true;
			this.text.SetActive(false);
			this.bg.GetComponent<tk2dSprite>().SetSprite("DialogBox_Large");
			this.button1.GetComponent<tk2dSprite>().SetSprite("gp_yes_btn");
			this.button3.GetComponent<tk2dSprite>().SetSprite("gp_no_btn");
			this.writtenText.SetActive(true);
			this.writtenText.GetComponent<TextMesh>().text = "Do you really want to \nExit?";
			this.writtenText.GetComponent<TextMesh>().fontSize = 56;
			dialogPosition.x = 0f;
			dialogPosition.y = 0f;
			buttonY = -1.36f;
			buttonX = -1.46f;
		}
		else if (this.type == DialogScript.DialogType.InsufficientCoinsDialog)
		{
			// This type, purchase success and restart move bg, and some also move the close button
			// and text, by local position; those positions stay in effect for later dialogs that
			// do not set them.
			this.title.SetActive(false);
			this.button1.SetActive(false);
			this.button2.SetActive(false);
			this.button3.SetActive(false);
			this.writtenText.SetActive(false);
			this.texts.SetActive(false);
			this.button4.SetActive(false);
			this.icon.SetActive(true);
			this.closeBtn.SetActive(true);
			this.bg.GetComponent<Renderer>().enabled = true;
			this.text.SetActive(false);
			this.closeBtn.GetComponent<BoxCollider>().center = new Vector3(0f, 0f, -0.5f);
			this.bg.GetComponent<tk2dSprite>().SetSprite("DialogBox_Large");
			this.icon.GetComponent<tk2dSprite>().SetSprite("supaCoinsIcon");
			this.writtenText.SetActive(true);
			this.writtenText.GetComponent<TextMesh>().text = "You do not have enough \n SUPA COINS";
			this.bg.transform.localPosition = new Vector2(0.15f, 1.55f);
			this.closeBtn.transform.localPosition = new Vector2(2f, 1.06f);
			this.writtenText.GetComponent<TextMesh>().fontSize = 48;
			this.writtenText.transform.localPosition = new Vector2(0f, -0.23f);
			dialogPosition.x = 0f;
			dialogPosition.y = -1.94f;
			buttonY = -1.36f;
			buttonX = -1.46f;
		}
		else if (this.type == DialogScript.DialogType.PurchaseSuccessDialog)
		{
			// Same layout as the insufficient-coins dialog, but without an icon and with the text
			// at local (0, 0).
			this.icon.SetActive(false);
			this.title.SetActive(false);
			this.button1.SetActive(false);
			this.button2.SetActive(false);
			this.button3.SetActive(false);
			this.writtenText.SetActive(false);
			this.button4.SetActive(false);
			this.closeBtn.SetActive(true);
			this.bg.GetComponent<Renderer>().enabled = true;
			this.text.SetActive(false);
			this.closeBtn.GetComponent<BoxCollider>().center = new Vector3(0f, 0f, -0.5f);
			this.bg.GetComponent<tk2dSprite>().SetSprite("DialogBox_Large");
			this.writtenText.SetActive(true);
			this.bg.transform.localPosition = new Vector2(0.15f, 1.55f);
			this.closeBtn.transform.localPosition = new Vector2(2f, 1.06f);
			this.writtenText.GetComponent<TextMesh>().text = "Item Purchased";
			this.writtenText.GetComponent<TextMesh>().fontSize = 58;
			this.writtenText.transform.localPosition = new Vector2(0f, 0f);
			dialogPosition.x = 0f;
			dialogPosition.y = -1.94f;
			buttonY = -1.36f;
			buttonX = -1.46f;
		}
		else if (this.type == DialogScript.DialogType.RestartGameDialog)
		{
			// Yes on button 1 asks StoreScene or MainMenu to reset preferences; no on button 3
			// re-enables the main menu if one exists.
			this.icon.SetActive(false);
			this.writtenText.SetActive(false);
			this.closeBtn.SetActive(false);
			this.title.SetActive(false);
			this.button2.SetActive(false);
			this.texts.SetActive(false);
			this.button4.SetActive(false);
			this.button1.SetActive(true);
			this.button3.SetActive(true);
			this.bg.GetComponent<Renderer>().enabled = true;
			this.text.SetActive(false);
			this.bg.GetComponent<tk2dSprite>().SetSprite("DialogBox_Large");
			this.button1.GetComponent<tk2dSprite>().SetSprite("gp_yes_btn");
			this.button3.GetComponent<tk2dSprite>().SetSprite("gp_no_btn");
			this.writtenText.SetActive(true);
			this.writtenText.GetComponent<TextMesh>().text = "Do you really want to restart from\n DAY 1?\n All your game progress will be lost";
			this.writtenText.GetComponent<TextMesh>().fontSize = 35;
			this.bg.transform.localPosition = new Vector2(0.15f, 1.55f);
			dialogPosition.x = 0f;
			dialogPosition.y = -2f;
			buttonY = -1.36f;
			buttonX = -1.46f;
		}
		else if (this.type == DialogScript.DialogType.HelpDialog)
		{
			// Help turns off the background renderer and every button, so only the message text
			// shows and no button is active.
			this.icon.SetActive(false);
			this.closeBtn.SetActive(false);
			this.title.SetActive(false);
			this.button1.SetActive(false);
			this.button2.SetActive(false);
			this.button3.SetActive(false);
			this.text.SetActive(false);
			this.texts.SetActive(false);
			this.button4.SetActive(false);
			this.writtenText.SetActive(true);
			this.bg.GetComponent<tk2dSprite>().SetSprite("DialogBox_Large");
			this.bg.GetComponent<Renderer>().enabled = false;
			this.writtenText.GetComponent<TextMesh>().text = "Hey! Here is a help for you";
			dialogPosition.x = 0f;
			dialogPosition.y = 0f;
			buttonY = -1.36f;
			buttonX = -1.46f;
		}
		else if (this.type == DialogScript.DialogType.UnlockScannerDialog)
		{
			// The scanner and credit-card machine unlock dialogs differ only in icon sprite and
			// message; both send button 2 to the store through goToStoreFromPowerUp, and their
			// close button only moves the dialog away.
			this.title.SetActive(false);
			this.button1.SetActive(false);
			this.button3.SetActive(false);
			this.text.SetActive(false);
			this.texts.SetActive(false);
			this.button4.SetActive(false);
			this.button2.SetActive(true);
			this.writtenText.SetActive(true);
			this.icon.SetActive(true);
			this.closeBtn.SetActive(true);
			this.icon.transform.localPosition = new Vector2(1.331629f, -0.5720968f);
			this.icon.transform.localScale = new Vector2(0.4f, 0.4f);
			this.icon.GetComponent<tk2dSprite>().SetSprite("barcode scanner");
			this.bg.GetComponent<tk2dSprite>().SetSprite("DialogBox_Large");
			this.button2.GetComponent<tk2dSprite>().SetSprite("GoToStoreBtn");
			this.writtenText.GetComponent<TextMesh>().text = "To improve your efficiency\n unlock Scanner to earn \nmore coins";
			this.writtenText.GetComponent<TextMesh>().fontSize = 35;
			dialogPosition.x = 0f;
			dialogPosition.y = 0f;
			buttonY = -1.36f;
			buttonX = -1.46f;
		}
		else if (this.type == DialogScript.DialogType.UnlockCCMachineDialog)
		{
			this.title.SetActive(false);
			this.button1.SetActive(false);
			this.button3.SetActive(false);
			this.text.SetActive(false);
			this.texts.SetActive(false);
			this.button4.SetActive(false);
			this.button2.SetActive(true);
			this.writtenText.SetActive(true);
			this.icon.SetActive(true);
			this.closeBtn.SetActive(true);
			this.icon.transform.localPosition = new Vector2(1.331629f, -0.5720968f);
			this.icon.transform.localScale = new Vector2(0.4f, 0.4f);
			this.icon.GetComponent<tk2dSprite>().SetSprite("pos");
			this.bg.GetComponent<tk2dSprite>().SetSprite("DialogBox_Large");
			this.button2.GetComponent<tk2dSprite>().SetSprite("GoToStoreBtn");
			this.writtenText.GetComponent<TextMesh>().text = "To improve your efficiency\n unlock Credit card \nmachine to earn \nmore coins";
			this.writtenText.GetComponent<TextMesh>().fontSize = 35;
			dialogPosition.x = 0f;
			dialogPosition.y = 0f;
			buttonY = -1.36f;
			buttonX = -1.46f;
		}
		else if (this.type == DialogScript.DialogType.PurchaseCoinsDialogs)
		{
			// Button 2 leads to goToStoreFromSpecial; the icon is enlarged to 0.9 and moved up
			// beside the text.
			this.title.SetActive(false);
			this.button1.SetActive(false);
			this.button3.SetActive(false);
			this.text.SetActive(false);
			this.texts.SetActive(false);
			this.button4.SetActive(false);
			this.button2.SetActive(true);
			this.writtenText.SetActive(true);
			this.icon.SetActive(true);
			this.closeBtn.SetActive(true);
			this.icon.GetComponent<tk2dSprite>().SetSprite("supaCoinsIcon");
			this.writtenText.SetActive(true);
			this.writtenText.GetComponent<TextMesh>().text = "\n You do not have enough coins \n Purchase SUPA COINS \n to unlock More and enjoy";
			this.bg.transform.localPosition = new Vector2(0.15f, 1.55f);
			this.writtenText.GetComponent<TextMesh>().fontSize = 35;
			this.closeBtn.transform.localPosition = new Vector2(2.2f, 1f);
			this.icon.transform.localPosition = new Vector2(1.273486f, 0.7110559f);
			this.icon.transform.localScale = new Vector2(0.9f, 0.9f);
			this.bg.GetComponent<tk2dSprite>().SetSprite("DialogBox_Large");
			this.button2.GetComponent<tk2dSprite>().SetSprite("GoToStoreBtn");
			dialogPosition.x = 0f;
			dialogPosition.y = 0f;
			buttonY = -1.36f;
			buttonX = -1.46f;
		}
		// Buttons go left to right 1.46 apart from buttonX, inactive ones included, so a branch
		// sets only the first x; for example, -1.46 gives -1.46, 0, 1.46 and 2.92.
		this.button1.transform.localPosition = new Vector2(buttonX, buttonY);
		buttonX += 1.46f;
		this.button2.transform.localPosition = new Vector2(buttonX, buttonY);
		buttonX += 1.46f;
		this.button3.transform.localPosition = new Vector2(buttonX, buttonY);
		buttonX += 1.46f;
		this.button4.transform.localPosition = new Vector2(buttonX, buttonY);
		// Sets the world position, so the dialog lands at dialogPosition whatever its parent; the
		// handlers later move it to x -11 or -12 to put it away.
		this.gameObject.transform.position = dialogPosition;
		// Punches the scale by 0.3 on x and y over 0.7 seconds; iTween returns it to its starting
		// scale at the end.
		iTween.PunchScale(base.gameObject, iTween.Hash("x", 0.3, "y", 0.3, "time", 0.7f, "oncompletetarget", base.transform.gameObject));
	}

	/// <summary>
	/// Only NewItemRequiredDialog is configured here. For any other type no child changes, buttonX
	/// and buttonY stay 0, the buttons go to x 0, 1.46, 2.92 and 4.38 on y 0, and the dialog still
	/// moves to (0, 0) and punches.
	/// </summary>
	public void showDialog(DialogScript.DialogType t, string rackName)
	{
		this.type = t;
		Vector2 dialogPosition = new Vector2(0f, 0f);
		float buttonY = 0f;
		float buttonX = 0f;
		if (this.type == DialogScript.DialogType.NewItemRequiredDialog)
		{
			this.icon.SetActive(false);
			this.closeBtn.SetActive(false);
			this.title.SetActive(false);
			this.button1.SetActive(false);
			this.button3.SetActive(false);
			this.button4.SetActive(false);
			this.text.SetActive(false);
			this.texts.SetActive(false);
			this.writtenText.SetActive(true);
			this.button2.SetActive(true);
			this.bg.GetComponent<Renderer>().enabled = true;
			this.bg.GetComponent<tk2dSprite>().SetSprite("DialogBox_Large");
			this.button2.GetComponent<tk2dSprite>().SetSprite("GoToStoreBtn");
			// rackName is concatenated as it is, so a null name adds nothing between the fixed
			// words.
			this.writtenText.GetComponent<TextMesh>().text = "Hey! The Inventory truck \n just brought " + rackName + "\n  rack.Unlock it!!";
			this.writtenText.GetComponent<TextMesh>().fontSize = 40;
			dialogPosition.x = 0f;
			dialogPosition.y = 0f;
			buttonY = -1.44f;
			buttonX = -1.46f;
		}
		this.button1.transform.localPosition = new Vector2(buttonX, buttonY);
		buttonX += 1.46f;
		this.button2.transform.localPosition = new Vector2(buttonX, buttonY);
		buttonX += 1.46f;
		this.button3.transform.localPosition = new Vector2(buttonX, buttonY);
		buttonX += 1.46f;
		this.button4.transform.localPosition = new Vector2(buttonX, buttonY);
		this.gameObject.transform.position = dialogPosition;
		iTween.PunchScale(base.gameObject, iTween.Hash("x", 0.3, "y", 0.3, "time", 0.7f, "oncompletetarget", base.transform.gameObject));
	}

	/// <summary>
	/// Always moves the dialog to x -12 first. Then only the pause, new-item and auto-serve types
	/// notify LevelManagerScript; every other type just moves away.
	/// </summary>
	private void closeBtnPressed()
	{
		this.gameObject.transform.position = new Vector2(-12f, 0f);
		if (this.type == DialogScript.DialogType.PauseDialog)
		{
			GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().resumeGame();
		}
		if (this.type == DialogScript.DialogType.NewItemRequiredDialog)
		{
			GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().hideRackPurchaseDialog();
		}
		if (this.type == DialogScript.DialogType.AutoServeEarnedDialog)
		{
			GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().AutoServeEarned();
		}
	}

	/// <summary>
	/// The checks are separate ifs, but the types are distinct, so at most one block runs per
	/// press.
	/// </summary>
	private void button1Pressed()
	{
		if (this.type == DialogScript.DialogType.PauseDialog)
		{
			GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().mainMenuOnly();
		}
		if (this.type == DialogScript.DialogType.GameOverDialog)
		{
			GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().mainMenuOnly();
		}
		if (this.type == DialogScript.DialogType.LevelCompleteDialog)
		{
			GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().mainMenuOnly();
		}
		if (this.type == DialogScript.DialogType.RateUsDialog)
		{
			this.gameObject.transform.position = new Vector2(-11f, 0f);
			// Stores 1 for this button before opening the rating URL; the same key gets 2 and 3
			// from buttons 2 and 3 of this dialog.
			PlayerPrefs.SetInt("RATING_RESPONSE", 1);
			Application.OpenURL(ConsoliAds.Instance.RateUsURL());
			if (this.fromScene == GameManager.SceneName.MainMenu)
			{
				GameObject.Find("MainMenu").GetComponent<MainMenuScript>().enableMenu(true);
			}
			else if (this.fromScene == GameManager.SceneName.Gameplay)
			{
				GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().enableGameplay(true);
			}
		}
		if (this.type == DialogScript.DialogType.ExitDialog)
		{
			this.gameObject.transform.position = new Vector2(-11f, 0f);
			// Confirms exit through MainMenuScript, so this path expects a MainMenu object in the
			// scene.
			GameObject.Find("MainMenu").GetComponent<MainMenuScript>().exitYesButtonPressed();
		}
		if (this.type == DialogScript.DialogType.RestartGameDialog)
		{
			// StoreScene takes precedence over MainMenu, and one of the two must exist for the
			// SendMessage call to work; the receiver needs a method named resetAllPreferences, or
			// Unity logs an error.
			this.gameObject.transform.position = new Vector2(-11f, 0f);
			(GameObject.Find("StoreScene") ?? GameObject.Find("MainMenu")).SendMessage("resetAllPreferences");
		}
	}

	/// <summary>
	/// An else-if chain keyed on type; types not listed here do nothing when button 2 is pressed.
	/// </summary>
	private void button2Pressed()
	{
		if (this.type == DialogScript.DialogType.PauseDialog)
		{
			this.gameObject.transform.position = new Vector2(-11f, 0f);
			GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().resumeGame();
		}
		else if (this.type == DialogScript.DialogType.GameOverDialog)
		{
			this.button2.GetComponent<punchScaleEffect>();
			// rewardedVideo is called first and availability is checked afterwards; when no video
			// is available, the notice replaces whatever writtenText was showing.
			GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().rewardedVideo();
			if (!GameManager.Instance.isrewardedVideoAvailable)
			{
				this.writtenText.GetComponent<TextMesh>().text = "Sorry,video not avialable";
			}
		}
		else if (this.type == DialogScript.DialogType.NewItemRequiredDialog)
		{
			this.button2.GetComponent<punchScaleEffect>();
			// Gameplay goes through LevelManagerScript and CarScene goes through the CarScene
			// component; any other fromScene makes this press do nothing.
			if (this.fromScene == GameManager.SceneName.Gameplay)
			{
				GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().goToStoreFromUpgrade();
			}
			else if (this.fromScene == GameManager.SceneName.CarScene)
			{
				GameObject.Find("CarScene").GetComponent<CarScene>().goToStoreFromUpgrade();
			}
		}
		else if (this.type == DialogScript.DialogType.LevelCompleteDialog)
		{
			this.button2.GetComponent<punchScaleEffect>();
			GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().rewardedVideo();
			if (!GameManager.Instance.isrewardedVideoAvailable)
			{
				this.writtenText.GetComponent<TextMesh>().text = "Sorry,video not avialable";
			}
		}
		else if (this.type == DialogScript.DialogType.RateUsDialog)
		{
			this.gameObject.transform.position = new Vector2(-11f, 0f);
			// Stores 2 and, unlike button 1, opens nothing; it only moves the dialog away and
			// restores the scene underneath.
			PlayerPrefs.SetInt("RATING_RESPONSE", 2);
			if (this.fromScene == GameManager.SceneName.MainMenu)
			{
				GameObject.Find("MainMenu").GetComponent<MainMenuScript>().enableMenu(true);
			}
			else if (this.fromScene == GameManager.SceneName.Gameplay)
			{
				GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().enableGameplay(true);
			}
		}
		else if (this.type == DialogScript.DialogType.UnlockScannerDialog)
		{
			this.button2.GetComponent<punchScaleEffect>();
			// Goes to the store through the same call the game-over dialog's button 4 uses.
			GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().goToStoreFromPowerUp();
		}
		else if (this.type == DialogScript.DialogType.UnlockCCMachineDialog)
		{
			this.button2.GetComponent<punchScaleEffect>();
			GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().goToStoreFromPowerUp();
		}
		else if (this.type == DialogScript.DialogType.PurchaseCoinsDialogs)
		{
			this.button2.GetComponent<punchScaleEffect>();
			GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().goToStoreFromSpecial();
		}
	}

	/// <summary>
	/// Pause, game over and level complete all replay here; the rate-us, exit and restart types
	/// each get their own block.
	/// </summary>
	private void button3Pressed()
	{
		if (this.type == DialogScript.DialogType.PauseDialog)
		{
			GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().replayOnly();
		}
		if (this.type == DialogScript.DialogType.GameOverDialog)
		{
			GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().replayOnly();
		}
		if (this.type == DialogScript.DialogType.LevelCompleteDialog)
		{
			GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().replayOnly();
		}
		if (this.type == DialogScript.DialogType.RateUsDialog)
		{
			this.gameObject.transform.position = new Vector2(-11f, 0f);
			// Stores 3 and restores the scene underneath, just as buttons 1 and 2 of this dialog
			// do.
			PlayerPrefs.SetInt("RATING_RESPONSE", 3);
			if (this.fromScene == GameManager.SceneName.MainMenu)
			{
				GameObject.Find("MainMenu").GetComponent<MainMenuScript>().enableMenu(true);
			}
			else if (this.fromScene == GameManager.SceneName.Gameplay)
			{
				GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().enableGameplay(true);
			}
		}
		if (this.type == DialogScript.DialogType.ExitDialog)
		{
			this.gameObject.transform.position = new Vector2(-11f, 0f);
			GameObject.Find("MainMenu").GetComponent<MainMenuScript>().exitNoButtonPressed();
		}
		if (this.type == DialogScript.DialogType.RestartGameDialog)
		{
			this.gameObject.transform.position = new Vector2(-11f, 0f);
			// The ?. only guards against a missing MainMenu object; without one, cancelling a
			// restart just moves the dialog away.
			GameObject.Find("MainMenu")?.GetComponent<MainMenuScript>().enableMenu(true);
		}
	}

	/// <summary>
	/// Button 4 calls NextLevel after a level completes and goes to the store after game over;
	/// other types ignore it.
	/// </summary>
	private void button4Pressed()
	{
		if (this.type == DialogScript.DialogType.LevelCompleteDialog)
		{
			GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().NextLevel();
		}
		if (this.type == DialogScript.DialogType.GameOverDialog)
		{
			GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().goToStoreFromPowerUp();
		}
	}

	/// <summary>
	/// Each run adds up to 10 coins and then starts itself again as a new coroutine instead of
	/// looping, so the total climbs in steps at least one short wait apart. For example,
	/// previouslyEarned 100 and earnedNow 25 show 110, 120 and 125, and the next run takes the else
	/// branch. If earnedNow is 0 or less, the first run goes straight to revealing the buttons.
	/// </summary>
	private IEnumerator totalCoinsCounter(int previouslyEarned, int earnedNow)
	{
		// The gameplay buttons are disabled again on every run and are not re-enabled in this
		// method.
		GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().enableGamePlayBtns(false);
		yield return new WaitForSeconds(0.005f);
		// Plays the tick sound only when it is not already playing, so rapid runs do not restart
		// it.
		if (!GameObject.Find("BUTTON (1)").GetComponent<AudioSource>().isPlaying)
		{
			GameObject.Find("BUTTON (1)").GetComponent<AudioSource>().Play();
		}
		if (this.localCoinCounter < earnedNow)
		{
			UnityEngine.Debug.Log("Local coin counter" + this.localCoinCounter);
			// Mathf.Min keeps the last step from overshooting earnedNow, so the final total is
			// exact.
			this.localCoinCounter = Mathf.Min(this.localCoinCounter + 10, earnedNow);
			this.texts.transform.GetChild(2).gameObject.GetComponent<TextMesh>().text = (previouslyEarned + this.localCoinCounter).ToString();
			// Started from this MonoBehaviour, so disabling or destroying the dialog object stops
			// the chain and leaves localCoinCounter unreset.
			base.StartCoroutine(this.totalCoinsCounter(previouslyEarned, earnedNow));
		}
		else
		{
			UnityEngine.Debug.Log("In else************local coins" + this.localCoinCounter);
			// Reset so the next level-complete dialog counts from 0 again.
			this.localCoinCounter = 0;
			// Buttons appear one by one half a second apart, each with the new-button sound;
			// button 2's reveal also shows the small colored hint below the buttons.
			this.button1.SetActive(true);
			this.button1.AddComponent<ButtonEffect>();
			GameObject.Find("newBtnSound").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(0.5f);
			GameObject.Find("newBtnSound").GetComponent<AudioSource>().Play();
			this.button2.SetActive(true);
			this.button2.AddComponent<ButtonEffect>();
			this.writtenText.SetActive(true);
			this.writtenText.transform.localPosition = new Vector2(-0.613f, -2.8f);
			this.writtenText.GetComponent<TextMesh>().fontSize = 20;
			this.writtenText.GetComponent<TextMesh>().color = new Color(0.78039217f, 1f, 0f, 1f);
			this.writtenText.GetComponent<TextMesh>().text = "Get more coins";
			yield return new WaitForSeconds(0.5f);
			this.button3.SetActive(true);
			GameObject.Find("newBtnSound").GetComponent<AudioSource>().Play();
			this.button3.AddComponent<ButtonEffect>();
			yield return new WaitForSeconds(0.5f);
			// Button 4, whose press calls NextLevel, is not revealed on the last level.
			if (!GameObject.Find("LevelManager").GetComponent<LevelManagerScript>().isLastLevel())
			{
				GameObject.Find("newBtnSound").GetComponent<AudioSource>().Play();
				this.button4.SetActive(true);
				this.button4.AddComponent<ButtonEffect>();
			}
		}
	}
}
