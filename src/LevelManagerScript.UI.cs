/*
 * Prepares the checkout level's scene when it loads. It does this in four steps: it looks up scene
 * objects by name and stores them in fields, sets their draw order, and loads saved counters and
 * shows them. It then stops the effects that should not play on load and sets each rack's look
 * from its saved lock and upgrade flags. The rack checks share the counters in PlayerPrefs with
 * the GameManager singleton, including the isRackOnCarShown flag. Any rack can start the car scene
 * through showCarScene and return early, and when that happens every rack, machine and scanner
 * step after it is skipped for this call.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using Array = System.Array;

public partial class LevelManagerScript : MonoBehaviour {
	/// <summary>
	/// Must run while every named object is active in the scene, because GameObject.Find only
	/// returns active objects; a missing name gives null and the following GetComponent throws.
	/// Field assignments happen first because the later sorting, lock-button and scanner steps read
	/// those fields.
	/// </summary>
	void initializeUI(){
        // These fields hold references for the rest of the class, so later code does not need to
        // search by name again.
        handAssistanceBtn = GameObject.Find("HandAssistanceBtn");
        directionHand = GameObject.Find("Directionhand");

        // Keeps the CalculatorScript component rather than the GameObject; its renderer is reached
        // later through that component.
        calculator = GameObject.Find("Calculator").GetComponent<CalculatorScript>();
        // The scanner is stored while it is still active; the last step may deactivate it, and
        // after that GameObject.Find could no longer locate it, so SetActive(true) depends on this
        // stored reference.
        scanner = GameObject.Find("barCodeObj"); //Scanner
        ccMachine = GameObject.Find("CCMachineObj"); //CC Machine
        ccMachineImg = GameObject.Find("CCMachineImg"); //CC Machine
        paymentBtn = GameObject.Find("paymentBtn");
        relaxCountText = GameObject.Find("RelaxCount");
        moreCoinsBtn = GameObject.Find("moreCash");
        pauseBtn = GameObject.Find("PauseBtn");
        moreAutoServBtn = GameObject.Find("moreHelps");
        moreRelaxBtn = GameObject.Find("moreRelax");
        cashierDrawer = GameObject.Find("drawer");
        cashierBillSlip = GameObject.Find("billSlip");
        assistanceBG = GameObject.Find("tutorialBG");

		// Set sorting orders.
        GameManager.Instance.isHandAssistanceActivated = PlayerPrefsX.GetBool("HAND_ASSISTANCE", true);
        // The hand-assistance flag is read from PlayerPrefsX just above, defaulting to true, so it
        // is in place before this call.
        initializeHandAssistance();

		// Higher sorting orders draw on top, so HUD elements use the UI layer and their count
		// texts and "more" buttons use order 18 to stay above everything lower.
		GameObject.Find ("Coins").GetComponent<tk2dSprite>().SortingOrder = (int)GameManager.SortingOrder.UI;
        // TextMesh has no sorting property of its own, so the order is set on its Renderer.
        GameObject.Find("CoinsCount").GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 18;
        moreCoinsBtn.GetComponent<tk2dSprite>().SortingOrder = 18;

		GameObject.Find("Pointinghand").GetComponent<tk2dSprite>().SortingOrder = (int)GameManager.SortingOrder.UI;
        directionHand.GetComponent<tk2dSprite>().SortingOrder = (int)GameManager.SortingOrder.UI;

        GameObject.Find("CharacterBar").GetComponent<tk2dSprite>().SortingOrder = (int)GameManager.SortingOrder.UI;
        GameObject.Find("HeartsBack").GetComponent<tk2dSprite>().SortingOrder = (int)GameManager.SortingOrder.UI;
        GameObject.Find("CharactersCount").GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 18;
        pauseBtn.GetComponent<tk2dSprite>().SortingOrder = (int)GameManager.SortingOrder.UI;

        GameObject.Find("helpDesk").GetComponent<tk2dSprite>().SortingOrder = (int)GameManager.SortingOrder.UI;
        GameObject.Find("helpDeskCount").GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 18;
        moreAutoServBtn.GetComponent<tk2dSprite>().SortingOrder = 18;

        GameObject.Find("RelaxFeature").GetComponent<tk2dSprite>().SortingOrder = (int)GameManager.SortingOrder.UI;
        relaxCountText.GetComponent<TextMesh>().GetComponent<Renderer>().sortingOrder = 18;
        moreRelaxBtn.GetComponent<tk2dSprite>().SortingOrder = 18;

        // Shelf racks share the Racks layer; Candy, Milk and Grocery racks use a fixed order 6
        // instead of the enum value.
        GameObject.Find("Shampoo_rack").GetComponent<tk2dSprite>().SortingOrder = (int)GameManager.SortingOrder.Racks;
		GameObject.Find("Biscuits_rack").GetComponent<tk2dSprite>().SortingOrder = (int)GameManager.SortingOrder.Racks;
		GameObject.Find("Spices_rack").GetComponent<tk2dSprite>().SortingOrder = (int)GameManager.SortingOrder.Racks;

        // The gum rack sits in the CounterItems layer rather than Racks, which is why its lock
        // icon below gets a higher order than the other racks' locks.
        GameObject.Find("Gum_rack").GetComponent<tk2dSprite>().SortingOrder = (int)GameManager.SortingOrder.CounterItems;
        GameObject.Find("CandyShop_rack").GetComponent<tk2dSprite>().SortingOrder = 6;
        GameObject.Find("Milk_rack").GetComponent<tk2dSprite>().SortingOrder = 6;
        GameObject.Find("Grocery_rack").GetComponent<tk2dSprite>().SortingOrder = 6;
        GameObject.Find("Bakery_rack").GetComponent<tk2dSprite>().SortingOrder = (int)GameManager.SortingOrder.Racks;

		// The background takes the Background layer so everything else can draw over it.
		GameObject.Find("bg").GetComponent<Renderer>().sortingOrder = (int)GameManager.SortingOrder.Background;

		GameObject.Find("Counter").GetComponent<tk2dSprite>().SortingOrder = (int)GameManager.SortingOrder.Counter;
        GameObject.Find("TableCollider").GetComponent<Renderer>().sortingOrder = (int)GameManager.SortingOrder.CounterItems;
        GameObject.Find("counterMachine").GetComponent<Renderer>().sortingOrder = (int)GameManager.SortingOrder.CounterItems;
        // Drawer, bill slip and scanner share order 13, above the counter items they sit on.
        cashierDrawer.GetComponent<Renderer>().sortingOrder = 13;
        cashierBillSlip.GetComponent<Renderer>().sortingOrder = 13;

        scanner.GetComponent<Renderer>().sortingOrder = 13;

        calculator.GetComponent<Renderer>().sortingOrder = (int)GameManager.SortingOrder.Machines;

        ccMachineImg.GetComponent<Renderer>().sortingOrder = (int)GameManager.SortingOrder.CounterItems;

        // The tray draws at 14 and each of its children at 15, so whatever is placed in the tray
        // draws over the tray itself.
        GameObject cashTray = GameObject.Find("CashTray");
        cashTray.GetComponent<Renderer>().sortingOrder = 14;
		for (int i = 0; i < cashTray.transform.childCount; i++) {
            cashTray.transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().SortingOrder = 15;
		}
        
        // The payment button uses order 11, below the drawer's 13 and the tray's 14.
        paymentBtn.GetComponent<Renderer>().sortingOrder = 11;

        GameObject.Find("PriceTag").GetComponent<Renderer>().sortingOrder = 14;
        GameObject.Find("price").GetComponent<Renderer>().sortingOrder = 14;

        // The day dialog takes the Dialogs layer; the price-entry prompts use CounterItems so they
        // draw with the counter.
        GameObject.Find("DayDialog").GetComponent<Renderer>().sortingOrder = (int)GameManager.SortingOrder.Dialogs;
        GameObject.Find("EnterPrice").GetComponent<Renderer>().sortingOrder = (int)GameManager.SortingOrder.CounterItems;
        GameObject.Find("EnterCorrectPrice").GetComponent<Renderer>().sortingOrder = (int)GameManager.SortingOrder.CounterItems;
        GameObject.Find("EnterTotal").GetComponent<Renderer>().sortingOrder = (int)GameManager.SortingOrder.CounterItems;
        
		// Initialize heart icons
		float posOffset = -0.1f;
        for (int i = 0; i <= GameManager.Instance.lives; i++)
		{		  
            // heartText is drawn at order 18 and shows GameManager.Instance.lives as plain text.
            GameObject.Find("heartText").GetComponent<Renderer>().sortingOrder = 18;
            GameObject.Find("heartText").GetComponent<TextMesh>().text = GameManager.Instance.lives.ToString();
		}

		// Disable return lane bg beforehand.
		GameObject.Find ("Col_Return").GetComponent<Renderer>().enabled = false;
        
        // Initialize earned coins
        GameManager.Instance.coinsEarned = PlayerPrefs.GetInt("COINS_EARNED");
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so a first run starts with
        // zero coins, zero auto-serves and zero relax uses.
        GameManager.Instance.autoServe = PlayerPrefs.GetInt("AUTOSERV_QTY");
        GameManager.Instance.relaxAvailable = PlayerPrefs.GetInt("RELAX_QTY");

        // The HUD texts are written from the GameManager values just loaded, so the screen and the
        // saved counts agree at level start.
        coinsCountText.GetComponent<TextMesh>().text = GameManager.Instance.coinsEarned.ToString();
        autoServText.GetComponent<TextMesh>().text = GameManager.Instance.autoServe.ToString();
        relaxCountText.GetComponent<TextMesh>().text = GameManager.Instance.relaxAvailable.ToString();

        // The pointing hand starts hidden; only its renderer is turned off, so the object stays
        // findable by name.
        GameObject.Find ("Pointinghand").GetComponent<Renderer> ().enabled = false;
        // Each effect is stopped so none plays on load; they stay in the scene and can be started
        // again later by name.
        GameObject.Find("Sparkles").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("SparklesGreen").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("Glow").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("CoinsParticles").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("bagParticles").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("DollarParticles").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("ItemPlaceParticles").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("AngrySmoke").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("MovementSpark").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("Hit").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("CoinsRainyParticles").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("LevelCompleteParticles").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("autoServeEarnParticles").GetComponent<ParticleSystem>().Stop();

        // SHAMPOO RACK LOCK
        if (PlayerPrefsX.GetBool("SHAMPOORACK_LOCKED"))
		{
			// A locked rack only gets special handling from level 3 on; below that the block does
			// nothing, so the rack keeps whatever state the scene gives it.
			if(currentLevel >= 3)
			{
				// Coming back from the Store scene, the rack gets a clickable lock instead of the
				// car scene, so the player can go back and buy it.
				if(GameManager.Instance.comingFromScene == GameManager.SceneName.Store)
				{
					// The lock is made a child of the rack, so its zero local position puts it at
					// the rack's origin and it moves with the rack.
					GameObject lockBtn = new GameObject("LockBtn_Shampoo_rack");
					lockBtn.transform.parent = GameObject.Find("Shampoo_rack").transform;
                    tk2dSprite s = lockBtn.AddComponent<tk2dSprite>();
                    // The sprite collection is borrowed from the pause button, so the "lock-1"
                    // sprite must exist in that collection.
                    s.GetComponent<tk2dSprite>().Collection = pauseBtn.GetComponent<tk2dSprite>().Collection;
                    s.GetComponent<tk2dSprite>().SetSprite("lock-1");
                    s.transform.localScale = new Vector3(0.5f, 0.5f, 0);
                    s.transform.localPosition = new Vector3(0, 0, 0);
					s.SortingOrder = 6;
					// The BoxCollider gives the tk2dButton something to hit-test; the camera is
					// the first one FindObjectOfType returns.
					lockBtn.AddComponent<BoxCollider>();
					lockBtn.AddComponent<tk2dButton>();
                    lockBtn.GetComponent<tk2dButton>().viewCamera = UnityEngine.Object.FindObjectOfType<Camera>();
                    // A click sends the "goToStoreFromUpgrade" message to this manager's
                    // GameObject; all three button states use the same lock sprite, so the only
                    // press feedback is the 1.1 scale.
                    lockBtn.GetComponent<tk2dButton>().targetObject = gameObject;
                    lockBtn.GetComponent<tk2dButton>().messageName = "goToStoreFromUpgrade";
                    lockBtn.GetComponent<tk2dButton>().targetScale = 1.1f;
                    lockBtn.GetComponent<tk2dButton>().buttonUpSprite = "lock-1";
                    lockBtn.GetComponent<tk2dButton>().buttonDownSprite = "lock-1";
                    lockBtn.GetComponent<tk2dButton>().buttonPressedSprite = "lock-1";
                    // The rack is made visible even while locked, with the lock drawn over it at
                    // order 6.
                    GameObject.Find ("Shampoo_rack").GetComponent<Renderer>().enabled = true;

					// Clearing the shared flag only at exactly level 3 lets the car scene trigger
					// again when the level is replayed or the store is left.
					if(currentLevel == 3)
					{
						// Ensures that car will show again if store is returned to, or level is replayed
						GameManager.Instance.isRackOnCarShown = false;
					}
				}
                else
                {
					// Example: level 3, shampoo rack still locked, not from the Store, flag false.
					// The flag becomes true, the key list is ["SHAMPOORACK_LOCKED"], and
					// showCarScene("Shampoo") runs. On the next pass the flag is true, so this
					// branch is skipped.
					if(!GameManager.Instance.isRackOnCarShown && currentLevel == 3)
					{
						GameManager.Instance.isRackOnCarShown = true;
						GameManager.Instance.currentLevelUpdates = new string[1];
						GameManager.Instance.currentLevelUpdates[0] = "SHAMPOORACK_LOCKED";
						showCarScene("Shampoo");
                        // Returning here skips every later rack, machine and scanner step; the
                        // flag set above stops the same branch from firing again on a later pass.
                        return;
					}
                }
			}
		}
		else
		{
			// An update counter of 1 marks a fresh unlock. Resetting it to 0 before starting the
			// effect makes the unlock animation play once only.
			if(PlayerPrefs.GetInt("SHAMPOORACK_CURRENT_UPDATE") == 1)
			{
				GameManager.Instance.isRackOnCarShown = false;
				PlayerPrefs.SetInt("SHAMPOORACK_CURRENT_UPDATE", 0);
				StartCoroutine(showRackUnlockEffect(GameObject.Find("Shampoo_rack")));
			}
			GameObject.Find ("Shampoo_rack").GetComponent<Renderer>().enabled = true;
			// Unlocked racks are always shown and have their tint reset, whether or not the unlock
			// effect played this time.
			GameObject.Find ("Shampoo_rack").GetComponent<tk2dSprite>().color = new Color(255, 255, 255, 255);

        }

        // SHAMPOO & DETERGENTS RACK UPDATE
        if (!PlayerPrefsX.GetBool("PREF_SHAMPOODETERGENTRACK_LOCKED"))
        {
            // The same SHAMPOORACK_CURRENT_UPDATE counter serves every tier of this rack: 1 means
            // the first unlock, 2 this tier and 3 the next. Reading 2 plays the Detergents update
            // effect once.
            if (PlayerPrefs.GetInt("SHAMPOORACK_CURRENT_UPDATE") == 2)
            {
                PlayerPrefs.SetInt("SHAMPOORACK_CURRENT_UPDATE", 0);
                StartCoroutine(showRackUpdateEffect(GameObject.Find("Shampoo_rack"), "Detergents", "Detergent_rack"));
            }
            else
            {
                // An unlocked tier with no pending counter just switches the rack sprite, so
                // reloading a level shows the upgraded rack without replaying the effect.
                GameObject.Find("Shampoo_rack").GetComponent<tk2dSprite>().SetSprite("Detergent_rack");
            }
        }
        
        // SHAMPOO & DETERGENTS & PERFUMES RACK UPDATE
        if(!PlayerPrefsX.GetBool("SHAMPOODETERGENTSPERFUMES_LOCKED"))
        {
            // This check runs after the tier-2 block. If both tiers are unlocked, the later
            // SetSprite replaces the earlier one, so the highest unlocked tier sets the sprite. If
            // the tier-2 block has just reset the counter to 0, this block takes its else branch.
            if (PlayerPrefs.GetInt("SHAMPOORACK_CURRENT_UPDATE") == 3)
            {
                PlayerPrefs.SetInt("SHAMPOORACK_CURRENT_UPDATE", 0);
				GameManager.Instance.isRackOnCarShown = false;
                StartCoroutine(showRackUpdateEffect(GameObject.Find("Shampoo_rack"), "Perfumes", "Perfumes_rack"));
            }
            else
            {
                GameObject.Find("Shampoo_rack").GetComponent<tk2dSprite>().SetSprite("Perfumes_rack");
            }
        }
		else
		{
			// While the perfumes tier is still locked, level 17 starts its car scene. Unlike the
			// base lock, this does not check comingFromScene. The two keys listed tie this tier to
			// the spices-and-grains tier.
			if(!GameManager.Instance.isRackOnCarShown && currentLevel == 17)
			{
				GameManager.Instance.isRackOnCarShown = true;
				GameManager.Instance.currentLevelUpdates = new string[2];
				GameManager.Instance.currentLevelUpdates[0] = "SHAMPOODETERGENTSPERFUMES_LOCKED";
				GameManager.Instance.currentLevelUpdates[1] = "SPICESGRAINSRACK_LOCKED";
				showCarScene("Perfumes");
                return;
			}
		}
		
		// BISCUITS RACK LOCK
		if (PlayerPrefsX.GetBool("BISCUITSRACK_LOCKED"))
		{
			// The biscuits lock works like the shampoo one but starts at level 5; the car scene
			// fires only at exactly level 5, while the Store lock button appears on any level from
			// 5 on.
			if(currentLevel >= 5)
			{
				if(GameManager.Instance.comingFromScene == GameManager.SceneName.Store)
				{
		        	GameObject lockBtn = new GameObject("LockBtn_Biscuits_rack");
					lockBtn.transform.parent = GameObject.Find("Biscuits_rack").transform;
                    tk2dSprite s = lockBtn.AddComponent<tk2dSprite>();
                    s.GetComponent<tk2dSprite>().Collection = pauseBtn.GetComponent<tk2dSprite>().Collection;
                    s.GetComponent<tk2dSprite>().SetSprite("lock-1");
                    s.transform.localScale = new Vector3(0.5f, 0.5f, 0);
                    s.transform.localPosition = new Vector3(0, 0, 0);
					s.SortingOrder = 6;
		        	lockBtn.AddComponent<BoxCollider>();
					lockBtn.AddComponent<tk2dButton>();
                    lockBtn.GetComponent<tk2dButton>().viewCamera = UnityEngine.Object.FindObjectOfType<Camera>();
                    lockBtn.GetComponent<tk2dButton>().targetObject = gameObject;
                    lockBtn.GetComponent<tk2dButton>().messageName = "goToStoreFromUpgrade";
                    lockBtn.GetComponent<tk2dButton>().targetScale = 1.1f;
                    lockBtn.GetComponent<tk2dButton>().buttonUpSprite = "lock-1";
                    lockBtn.GetComponent<tk2dButton>().buttonDownSprite = "lock-1";
                    lockBtn.GetComponent<tk2dButton>().buttonPressedSprite = "lock-1";
                    GameObject.Find ("Biscuits_rack").GetComponent<Renderer>().enabled = true;

					if(currentLevel == 5)
					{
						// Ensures that car will show again if store is returned to, or level is replayed
						GameManager.Instance.isRackOnCarShown = false;
					}
				}
                else
                {
					// Example: level 6 with biscuits still locked and not from the Store: the
					// level does not equal 5, so nothing happens here and setup continues with the
					// next rack.
					if(!GameManager.Instance.isRackOnCarShown && currentLevel == 5)
					{
						GameManager.Instance.isRackOnCarShown = true;
						GameManager.Instance.currentLevelUpdates = new string[1];
						GameManager.Instance.currentLevelUpdates[0] = "BISCUITSRACK_LOCKED";
						showCarScene("Biscuits");
                        return;
					}
                }
			}
		}
		else
		{
			// The biscuits rack uses its own BISCUITSRACK_CURRENT_UPDATE counter, with the same
			// meanings of 1, 2 and 3 as the shampoo counter.
			if(PlayerPrefs.GetInt("BISCUITSRACK_CURRENT_UPDATE") == 1)
			{
				PlayerPrefs.SetInt("BISCUITSRACK_CURRENT_UPDATE", 0);
				GameManager.Instance.isRackOnCarShown = false;
				StartCoroutine(showRackUnlockEffect(GameObject.Find("Biscuits_rack")));
			}
			GameObject.Find ("Biscuits_rack").GetComponent<Renderer>().enabled = true;
			GameObject.Find ("Biscuits_rack").GetComponent<tk2dSprite>().color = new Color(255, 255, 255, 255);
        }

        // BISCUITS & JAMS RACK UPDATE
		if(!PlayerPrefsX.GetBool("BISCUITSJAMSRACK_LOCKED"))
        {
			if(PlayerPrefs.GetInt("BISCUITSRACK_CURRENT_UPDATE") == 2)
			{
				PlayerPrefs.SetInt("BISCUITSRACK_CURRENT_UPDATE", 0);
				StartCoroutine(showRackUpdateEffect(GameObject.Find("Biscuits_rack"), "Jams", "Jams_rack"));
			}
			else
			{
				GameObject.Find ("Biscuits_rack").GetComponent<tk2dSprite>().SetSprite("Jams_rack");
			}
		}

        // BISCUITS & JAMS & CEREALS RACK UPDATE
		if(!PlayerPrefsX.GetBool("BISCUITSJAMSCEREALSRACK_LOCKED"))
        {
			// Tier 3 of the biscuits rack clears the shared car flag when its effect plays; the
			// tier-2 block above does not touch the flag.
			if(PlayerPrefs.GetInt("BISCUITSRACK_CURRENT_UPDATE") == 3)
			{
				PlayerPrefs.SetInt("BISCUITSRACK_CURRENT_UPDATE", 0);
				GameManager.Instance.isRackOnCarShown = false;
				StartCoroutine(showRackUpdateEffect(GameObject.Find("Biscuits_rack"), "Cereals", "Cereals_rack"));
			}
			else
			{
				GameObject.Find ("Biscuits_rack").GetComponent<tk2dSprite>().SetSprite("Cereals_rack");
			}
        }
		else
		{
			// Level 20 starts the cereals car scene and lists the spices flour tier key with it,
			// so one car scene covers two racks' upgrades.
			if(!GameManager.Instance.isRackOnCarShown && currentLevel == 20)
			{
				GameManager.Instance.isRackOnCarShown = true;
				GameManager.Instance.currentLevelUpdates = new string[2];
				GameManager.Instance.currentLevelUpdates[0] = "BISCUITSJAMSCEREALSRACK_LOCKED";
				GameManager.Instance.currentLevelUpdates[1] = "SPICESGRAINSFLOURRACK_LOCKED";
				showCarScene("Cereals");
                return;
			}
		}
        
		// SPICES RACK LOCK
		if (PlayerPrefsX.GetBool("SPICESRACK_LOCKED"))
		{
			// The spices lock starts at level 7 and uses the same Store-lock and car-scene pattern
			// as the racks above.
			if(currentLevel >= 7)
			{
				if(GameManager.Instance.comingFromScene == GameManager.SceneName.Store)
				{
		        	GameObject lockBtn = new GameObject("LockBtn_Spices_rack");
					lockBtn.transform.parent = GameObject.Find("Spices_rack").transform;
                    tk2dSprite s = lockBtn.AddComponent<tk2dSprite>();
                    s.GetComponent<tk2dSprite>().Collection = pauseBtn.GetComponent<tk2dSprite>().Collection;
                    s.GetComponent<tk2dSprite>().SetSprite("lock-1");
                    s.transform.localScale = new Vector3(0.5f, 0.5f, 0);
                    s.transform.localPosition = new Vector3(0, 0, 0);
					s.SortingOrder = 6;
					lockBtn.AddComponent<BoxCollider>();
					lockBtn.AddComponent<tk2dButton>();
                    lockBtn.GetComponent<tk2dButton>().viewCamera = UnityEngine.Object.FindObjectOfType<Camera>();
                    lockBtn.GetComponent<tk2dButton>().targetObject = gameObject;
                    lockBtn.GetComponent<tk2dButton>().messageName = "goToStoreFromUpgrade";
                    lockBtn.GetComponent<tk2dButton>().targetScale = 1.1f;
                    lockBtn.GetComponent<tk2dButton>().buttonUpSprite = "lock-1";
                    lockBtn.GetComponent<tk2dButton>().buttonDownSprite = "lock-1";
                    lockBtn.GetComponent<tk2dButton>().buttonPressedSprite = "lock-1";
                    GameObject.Find ("Spices_rack").GetComponent<Renderer>().enabled = true;

					if(currentLevel == 7)
					{
						// Ensures that car will show again if store is returned to, or level is replayed
						GameManager.Instance.isRackOnCarShown = false;
					}
				}
                else
                {
					if(!GameManager.Instance.isRackOnCarShown && currentLevel == 7)
					{
						GameManager.Instance.isRackOnCarShown = true;
						// The key list pairs the spices lock with the shampoo-detergent tier key,
						// so both are recorded for the level-7 car scene.
						GameManager.Instance.currentLevelUpdates = new string[2];
						GameManager.Instance.currentLevelUpdates[0] = "PREF_SHAMPOODETERGENTRACK_LOCKED";
						GameManager.Instance.currentLevelUpdates[1] = "SPICESRACK_LOCKED";
						showCarScene("Spices");
                        return;
					}
                }
			}
		}
		else
		{
			// Unlocking the spices rack clears the car flag so the next rack's car scene can
			// trigger.
			if(PlayerPrefs.GetInt("SPICESRACK_CURRENT_UPDATE") == 1)
			{
				PlayerPrefs.SetInt("SPICESRACK_CURRENT_UPDATE", 0);
				GameManager.Instance.isRackOnCarShown = false;
				StartCoroutine(showRackUnlockEffect(GameObject.Find("Spices_rack")));
			}
			GameObject.Find ("Spices_rack").GetComponent<Renderer>().enabled = true;
			GameObject.Find ("Spices_rack").GetComponent<tk2dSprite>().color = new Color(255, 255, 255, 255);
		}

        // SPICES & GRAINS RACK UPDATE
		if(!PlayerPrefsX.GetBool("SPICESGRAINSRACK_LOCKED"))
        {
			// Neither spices upgrade tier has an else branch, so these tiers never start a car
			// scene here; their keys appear instead in the level-17 and level-20 key lists.
			if(PlayerPrefs.GetInt("SPICESRACK_CURRENT_UPDATE") == 2)
			{
				PlayerPrefs.SetInt("SPICESRACK_CURRENT_UPDATE", 0);
				StartCoroutine(showRackUpdateEffect(GameObject.Find("Spices_rack"), "Grains", "Grains_rack"));
			}
            else
            {
				GameObject.Find ("Spices_rack").GetComponent<tk2dSprite>().SetSprite("Grains_rack");
			}
        }

        // SPICES & GRAINS FLOUR RACK UPDATE
		if (!PlayerPrefsX.GetBool("SPICESGRAINSFLOURRACK_LOCKED"))
        {
			if(PlayerPrefs.GetInt("SPICESRACK_CURRENT_UPDATE") == 3)
			{
				PlayerPrefs.SetInt("SPICESRACK_CURRENT_UPDATE", 0);
				StartCoroutine(showRackUpdateEffect(GameObject.Find("Spices_rack"), "Flour", "Flour_rack"));
			}
			else
			{
				GameObject.Find ("Spices_rack").GetComponent<tk2dSprite>().SetSprite("Flour_rack");
			}
        }

		// CANDY SHOP RACK LOCK
		if (PlayerPrefsX.GetBool("CANDYSHOPRACK_LOCKED"))
		{
			// The candy shop lock starts at level 10.
			if(currentLevel >= 10)
			{
				if(GameManager.Instance.comingFromScene == GameManager.SceneName.Store)
				{
					GameObject lockBtn = new GameObject("LockBtn_CandyShop_rack");
					lockBtn.transform.parent = GameObject.Find("CandyShop_rack").transform;
                    tk2dSprite s = lockBtn.AddComponent<tk2dSprite>();
                    s.GetComponent<tk2dSprite>().Collection = pauseBtn.GetComponent<tk2dSprite>().Collection;
                    s.GetComponent<tk2dSprite>().SetSprite("lock-1");
                    s.transform.localScale = new Vector3(0.5f, 0.5f, 0);
                    s.transform.localPosition = new Vector3(0, 0, 0);
					// Its lock icon uses order 8 instead of 6.
					s.SortingOrder = 8;
					lockBtn.AddComponent<BoxCollider>();
					lockBtn.AddComponent<tk2dButton>();
                    lockBtn.GetComponent<tk2dButton>().viewCamera = UnityEngine.Object.FindObjectOfType<Camera>();
                    lockBtn.GetComponent<tk2dButton>().targetObject = gameObject;
                    lockBtn.GetComponent<tk2dButton>().messageName = "goToStoreFromUpgrade";
                    lockBtn.GetComponent<tk2dButton>().targetScale = 1.1f;
                    lockBtn.GetComponent<tk2dButton>().buttonUpSprite = "lock-1";
                    lockBtn.GetComponent<tk2dButton>().buttonDownSprite = "lock-1";
                    lockBtn.GetComponent<tk2dButton>().buttonPressedSprite = "lock-1";
                    GameObject.Find ("CandyShop_rack").GetComponent<Renderer>().enabled = true;

					if(currentLevel == 10)
					{
						// Ensures that car will show again if store is returned to, or level is replayed
						GameManager.Instance.isRackOnCarShown = false;
					}
				}
                else
                {
					if(!GameManager.Instance.isRackOnCarShown && currentLevel == 10)
					{
						GameManager.Instance.isRackOnCarShown = true;
						GameManager.Instance.currentLevelUpdates = new string[2];
						// The level-10 key list also includes the milk-drinks tier key, which has
						// no car-scene branch of its own in this method.
						GameManager.Instance.currentLevelUpdates[0] = "MILKDRINKSRACK_LOCKED";
						GameManager.Instance.currentLevelUpdates[1] = "CANDYSHOPRACK_LOCKED";
						showCarScene("CandyShop");
                        return;
					}
                }
			}
		}
		else
		{
			// This rack's counter key is CANDYSHOP_CURRENT_UPDATE, not a "...RACK_CURRENT_UPDATE"
			// name like the others, so anything that sets it must use this exact key.
			if(PlayerPrefs.GetInt("CANDYSHOP_CURRENT_UPDATE") == 1)
			{
				PlayerPrefs.SetInt("CANDYSHOP_CURRENT_UPDATE", 0);
				GameManager.Instance.isRackOnCarShown = false;
				StartCoroutine(showRackUnlockEffect(GameObject.Find("CandyShop_rack")));
			}
			GameObject.Find ("CandyShop_rack").GetComponent<Renderer>().enabled = true;
			GameObject.Find ("CandyShop_rack").GetComponent<tk2dSprite>().color = new Color(255, 255, 255, 255);
		}

        // CANDY SHOP & CANDY LOVE RACK UPDATE
		if(!PlayerPrefsX.GetBool("PREF_CANDYLOVERACK_LOCKED"))
        {
			if(PlayerPrefs.GetInt("CANDYSHOP_CURRENT_UPDATE") == 2)
			{
				PlayerPrefs.SetInt("CANDYSHOP_CURRENT_UPDATE", 0);
				GameManager.Instance.isRackOnCarShown = false;
				StartCoroutine(showRackUpdateEffect(GameObject.Find("CandyShop_rack"), "CandyLove", "CandyLove_rack"));
			}
			else
			{
				GameObject.Find ("CandyShop_rack").GetComponent<tk2dSprite>().SetSprite("CandyLove_rack");
			}
        }
		else
		{
			// The candy love tier starts its own car scene at level 27 while still locked.
			if(!GameManager.Instance.isRackOnCarShown && currentLevel == 27)
			{
				GameManager.Instance.isRackOnCarShown = true;
				GameManager.Instance.currentLevelUpdates = new string[1];
				GameManager.Instance.currentLevelUpdates[0] = "PREF_CANDYLOVERACK_LOCKED";
				showCarScene("CandyLove");
                return;
			}
		}

        // CANDY SHOP & LITTLE ANGELS RACK UPDATE
		if (!PlayerPrefsX.GetBool("PREF_LITTLEANGELSRACK_LOCKED"))
        {
			if(PlayerPrefs.GetInt("CANDYSHOP_CURRENT_UPDATE") == 3)
			{
				PlayerPrefs.SetInt("CANDYSHOP_CURRENT_UPDATE", 0);
				GameManager.Instance.isRackOnCarShown = false;
				StartCoroutine(showRackUpdateEffect(GameObject.Find("CandyShop_rack"), "LittleAngels", "LittleAngels_rack"));
			}
			else
			{
				GameObject.Find ("CandyShop_rack").GetComponent<tk2dSprite>().SetSprite("LittleAngels_rack");
			}
        }
		else
		{
			// The little angels tier follows at level 38; because the candy love block comes
			// first, at level 27 that one can fire and return before this is reached.
			if(!GameManager.Instance.isRackOnCarShown && currentLevel == 38)
			{
				GameManager.Instance.isRackOnCarShown = true;
				GameManager.Instance.currentLevelUpdates = new string[1];
				GameManager.Instance.currentLevelUpdates[0] = "PREF_LITTLEANGELSRACK_LOCKED";
				showCarScene("LittleAngels");
                return;
			}
		}
        
		// GUM RACK LOCK
		if (PlayerPrefsX.GetBool("GUMSRACK_LOCKED"))
		{
			// The gum lock starts at level 14.
			if(currentLevel >= 14)
			{
				if(GameManager.Instance.comingFromScene == GameManager.SceneName.Store)
				{
		        	GameObject lockBtn = new GameObject("LockBtn_GUMSRACK_LOCKED");
					lockBtn.transform.parent = GameObject.Find("Gum_rack").transform;
                    tk2dSprite s = lockBtn.AddComponent<tk2dSprite>();
                    s.GetComponent<tk2dSprite>().Collection = pauseBtn.GetComponent<tk2dSprite>().Collection;
                    s.GetComponent<tk2dSprite>().SetSprite("lock-1");
                    // Its lock icon is drawn at half the usual size (0.25) and at order 13, above
                    // the counter-item layer the gum rack uses.
                    s.transform.localScale = new Vector3(0.25f, 0.25f, 0);
                    s.transform.localPosition = new Vector3(0, 0, 0);
					s.SortingOrder = 13;
		        	lockBtn.AddComponent<BoxCollider>();
					lockBtn.AddComponent<tk2dButton>();
                    lockBtn.GetComponent<tk2dButton>().viewCamera = UnityEngine.Object.FindObjectOfType<Camera>();
                    lockBtn.GetComponent<tk2dButton>().targetObject = gameObject;
                    lockBtn.GetComponent<tk2dButton>().messageName = "goToStoreFromUpgrade";
                    lockBtn.GetComponent<tk2dButton>().targetScale = 1.1f;
                    lockBtn.GetComponent<tk2dButton>().buttonUpSprite = "lock-1";
                    lockBtn.GetComponent<tk2dButton>().buttonDownSprite = "lock-1";
                    lockBtn.GetComponent<tk2dButton>().buttonPressedSprite = "lock-1";
                    GameObject.Find ("Gum_rack").GetComponent<Renderer>().enabled = true;

					if(currentLevel == 14)
					{
						// Ensures that car will show again if store is returned to, or level is replayed
						GameManager.Instance.isRackOnCarShown = false;
					}
				}
                else
                {
					if(!GameManager.Instance.isRackOnCarShown && currentLevel == 14)
					{
						GameManager.Instance.isRackOnCarShown = true;
						GameManager.Instance.currentLevelUpdates = new string[2];
						// Level 14's car scene also lists the biscuits-jams tier key, which has no
						// car-scene branch of its own above.
						GameManager.Instance.currentLevelUpdates[0] = "BISCUITSJAMSRACK_LOCKED";
						GameManager.Instance.currentLevelUpdates[1] = "GUMSRACK_LOCKED";
						showCarScene("Gum");
                        return;
					}
                }
			}
		}
		else
		{
			if(PlayerPrefs.GetInt("GUMSRACK_CURRENT_UPDATE") == 1)
			{
				PlayerPrefs.SetInt("GUMSRACK_CURRENT_UPDATE", 0);
				GameManager.Instance.isRackOnCarShown = false;
				StartCoroutine(showRackUnlockEffect(GameObject.Find("Gum_rack")));
			}
			GameObject.Find ("Gum_rack").GetComponent<Renderer>().enabled = true;
			GameObject.Find ("Gum_rack").GetComponent<tk2dSprite>().color = new Color(255, 255, 255, 255);
		}

        // GUM & BATTERIES RACK UPDATE
		if(!PlayerPrefsX.GetBool("PREF_GUMSBATTERIESRACK_LOCKED"))
        {
			if(PlayerPrefs.GetInt("GUMSRACK_CURRENT_UPDATE") == 2)
			{
				PlayerPrefs.SetInt("GUMSRACK_CURRENT_UPDATE", 0);
				GameManager.Instance.isRackOnCarShown = false;
				StartCoroutine(showRackUpdateEffect(GameObject.Find("Gum_rack"), "Batteries", "Batteries_rack"));
			}
			else
			{
				GameObject.Find ("Gum_rack").GetComponent<tk2dSprite>().SetSprite("Batteries_rack");
			}
        }
		else
		{
			// The batteries tier starts its car scene at level 33.
			if(!GameManager.Instance.isRackOnCarShown && currentLevel == 33)
			{
				GameManager.Instance.isRackOnCarShown = true;
				GameManager.Instance.currentLevelUpdates = new string[1];
				GameManager.Instance.currentLevelUpdates[0] = "PREF_GUMSBATTERIESRACK_LOCKED";
				showCarScene("Batteries");
                return;
			}
		}

        // MILK RACK & DRINKS RACK UPDATE
        if(!PlayerPrefsX.GetBool("MILKDRINKSRACK_LOCKED"))
        {
            // The milk rack has no lock block in this method; setup for it begins at its tier-2
            // counter value.
            if (PlayerPrefs.GetInt("MILKRACK_CURRENT_UPDATE") == 2)
            {
                PlayerPrefs.SetInt("MILKRACK_CURRENT_UPDATE", 0);
                StartCoroutine(showRackUpdateEffect(GameObject.Find("Milk_rack"), "Drinks", "Drinks_rack"));
            }
            else
            {
                GameObject.Find("Milk_rack").GetComponent<tk2dSprite>().SetSprite("Drinks_rack");
            }
        }
		
		// MILK & DRINKS & JUICES RACK UPDATE
		if(!PlayerPrefsX.GetBool("MILKDRINKSJUICESRACK_LOCKED"))
        {
			if(PlayerPrefs.GetInt("MILKRACK_CURRENT_UPDATE") == 3)
			{
				GameManager.Instance.isRackOnCarShown = false;
				PlayerPrefs.SetInt("MILKRACK_CURRENT_UPDATE", 0);
				StartCoroutine(showRackUpdateEffect(GameObject.Find("Milk_rack"), "Juices", "Juices_rack"));
			}
			else
			{
				GameObject.Find ("Milk_rack").GetComponent<tk2dSprite>().SetSprite("Juices_rack");
			}
		}
		else
		{
			// Level 19 starts the juices car scene while that tier is locked.
			if(!GameManager.Instance.isRackOnCarShown && currentLevel == 19)
			{
				GameManager.Instance.isRackOnCarShown = true;
				GameManager.Instance.currentLevelUpdates = new string[1];
				GameManager.Instance.currentLevelUpdates[0] = "MILKDRINKSJUICESRACK_LOCKED";
				showCarScene("Juices");
                return;
			}
		}
		
		// GROCERY RACK & GROMART RACK UPDATE
		if(!PlayerPrefsX.GetBool("PREF_GROMARTRACK_LOCKED"))
        {
			// The grocery rack also has no base lock block here; its tiers use
			// GROCERYRACK_CURRENT_UPDATE with values 2 and 3.
			if(PlayerPrefs.GetInt("GROCERYRACK_CURRENT_UPDATE") == 2)
			{
				PlayerPrefs.SetInt("GROCERYRACK_CURRENT_UPDATE", 0);
				GameManager.Instance.isRackOnCarShown = false;
				StartCoroutine(showRackUpdateEffect(GameObject.Find("Grocery_rack"), "GroMart", "GroMart_rack"));
			}
			else
			{
				GameObject.Find ("Grocery_rack").GetComponent<tk2dSprite>().SetSprite("GroMart_rack");
			}
		}
		else
		{
			// Level 24 starts the grocery rack's tier-2 car scene.
			if(!GameManager.Instance.isRackOnCarShown && currentLevel == 24)
			{
				GameManager.Instance.isRackOnCarShown = true;
				GameManager.Instance.currentLevelUpdates = new string[1];
				GameManager.Instance.currentLevelUpdates[0] = "PREF_GROMARTRACK_LOCKED";
				showCarScene("GroMart");
                return;
			}
		}

        // GROCERY RACK & GOGROC RACK UPDATE
        if(!PlayerPrefsX.GetBool("PREF_GOGROCRACK_LOCKED"))
        {
            if (PlayerPrefs.GetInt("GROCERYRACK_CURRENT_UPDATE") == 3)
            {
                PlayerPrefs.SetInt("GROCERYRACK_CURRENT_UPDATE", 0);
				GameManager.Instance.isRackOnCarShown = false;
                StartCoroutine(showRackUpdateEffect(GameObject.Find("Grocery_rack"), "GoGroc", "GoGroc_rack"));
            }
            else
            {
                GameObject.Find("Grocery_rack").GetComponent<tk2dSprite>().SetSprite("GoGroc_rack");
            }
        }
		else
		{
			// Level 36 starts the grocery rack's tier-3 car scene.
			if(!GameManager.Instance.isRackOnCarShown && currentLevel == 36)
			{
				GameManager.Instance.isRackOnCarShown = true;
				GameManager.Instance.currentLevelUpdates = new string[1];
				GameManager.Instance.currentLevelUpdates[0] = "PREF_GOGROCRACK_LOCKED";
				showCarScene("GoGroc");
                return;
			}
		}
		
		// BAKERY RACK & HUHUBAKERY RACK UPDATE
		if(!PlayerPrefsX.GetBool("PREF_HUHUBAKERYRACK_LOCKED"))
        {
			// The bakery rack follows the same two-tier pattern with BAKERYRACK_CURRENT_UPDATE;
			// level 30 starts its tier-2 car scene.
			if(PlayerPrefs.GetInt("BAKERYRACK_CURRENT_UPDATE") == 2)
			{
				PlayerPrefs.SetInt("BAKERYRACK_CURRENT_UPDATE", 0);
				GameManager.Instance.isRackOnCarShown = false;
				StartCoroutine(showRackUpdateEffect(GameObject.Find("Bakery_rack"), "HuhuBakery", "HuhuBakery_rack"));
			}
			else
			{
				GameObject.Find ("Bakery_rack").GetComponent<tk2dSprite>().SetSprite("HuhuBakery_rack");
			}
        }
		else
		{
			if(!GameManager.Instance.isRackOnCarShown && currentLevel == 30)
			{
				GameManager.Instance.isRackOnCarShown = true;
				GameManager.Instance.currentLevelUpdates = new string[1];
				GameManager.Instance.currentLevelUpdates[0] = "PREF_HUHUBAKERYRACK_LOCKED";
				showCarScene("HuhuBakery");
                return;
			}
		}
		
		// BAKERY RACK & BAKEFUN RACK UPDATE
		if(!PlayerPrefsX.GetBool("PREF_BAKEFUNRACK_LOCKED"))
        {
			if(PlayerPrefs.GetInt("BAKERYRACK_CURRENT_UPDATE") == 3)
			{
				PlayerPrefs.SetInt("BAKERYRACK_CURRENT_UPDATE", 0);
				GameManager.Instance.isRackOnCarShown = false;
				StartCoroutine(showRackUpdateEffect(GameObject.Find("Bakery_rack"), "BakeFun", "BakeFun_rack"));
			}
			else
			{
				GameObject.Find ("Bakery_rack").GetComponent<tk2dSprite>().SetSprite("BakeFun_rack");
			}
        }
		else
		{
			// The last bakery tier's car scene starts only on the final level, TOTAL_LEVELS.
			if(!GameManager.Instance.isRackOnCarShown && currentLevel == TOTAL_LEVELS)
			{
				GameManager.Instance.isRackOnCarShown = true;
				GameManager.Instance.currentLevelUpdates = new string[1];
				GameManager.Instance.currentLevelUpdates[0] = "PREF_BAKEFUNRACK_LOCKED";
				showCarScene("BakeFun");
                return;
			}
		}

        // CC MACHINE LOCK
        if (PlayerPrefsX.GetBool("CCMACHINE_LOCKED"))
		{
			// A locked card machine is only hidden by disabling its renderer, so the object stays
			// in the scene and can still be found by name.
			GameObject.Find ("CCMachineImg").GetComponent<Renderer>().enabled = false;
        }
		else
		{
			GameObject.Find ("CCMachineImg").GetComponent<tk2dSprite>().color = new Color(255, 255, 255, 255);
			GameObject.Find ("CCMachineImg").GetComponent<Renderer>().enabled = true;
        }

        // SCANNER LOCK
        if (PlayerPrefsX.GetBool("SCANNER_LOCKED"))
        {
            // The scanner is turned off or on through the reference stored at the top of this
            // method; the true branch depends on that reference, because Find cannot locate an
            // inactive object.
            scanner.SetActive(false);
        }
        else
        {
            scanner.SetActive(true);
        }
    }
}
