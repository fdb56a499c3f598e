/*
 * Runs the day's flow for each customer in turn. moveCustomer resets the payment state and walks
 * the customer in, and iTween's completion calls showPatienceBar, which creates the first order
 * item through showNextItem. Update then watches for the item landing on the table and opens the
 * calculator. itemPacked steps through the order and then raises the payment button, and
 * recieptGiven pays out coins, sends the customer off, and either calls moveCustomer for the next
 * one or ends the day through showSuccessDialog. Day advance, replay and scene changes save
 * progress in PlayerPrefs, with UpdateLevel and isLastLevel keeping currentLevel consistent.
 */
using UnityEngine;
using System.Collections;
using CaptureAndSaveLib;

/* This script initialises the level elements like items, customers, patience, etc., based on the level number and
 * handles the game events */


public partial class LevelManagerScript : MonoBehaviour
{
    void showCarScene(string rackName)
    {
        // Remembers the rack for the next scene, then loads build index 5.
        GameManager.Instance.CurrentLevelRack = rackName;
        Application.LoadLevel(5);
    }

    IEnumerator showDayDialog()
    {
        // Slides the "day" + currentLevel sprite in to x 0 over 2.8 seconds, then starts sliding
        // it out; the coroutine ends 1 second into the exit slide, not when the slide finishes.
        dayNumImg.SetActive(true);
        dayNumImg.GetComponent<tk2dSprite>().SetSprite("day" + currentLevel);
        dayNumImg.transform.position = new Vector2(-6.81f, 0f);
        iTween.MoveTo(dayNumImg, iTween.Hash("x", 0f, "easeType", iTween.EaseType.easeInOutElastic, "time", 2.8f,
            "oncomplete", "", "oncompletetarget", gameObject));
        yield return new WaitForSeconds(2.8f);

        iTween.MoveTo(dayNumImg, iTween.Hash("x", 7.46f, "easeType", iTween.EaseType.easeInOutBack, "time", 2.8f,
            "oncomplete", "", "oncompletetarget", gameObject));
        yield return new WaitForSeconds(1f);
    }


    // Update is called once per frame
    void Update()
    {
        // Polls each frame only while a freshly created item is not yet placed. The first overlap
        // with TableCollider snaps the item in place, removes dragging, sets up the calculator,
        // and clears customerArrivedNextItemCreated so the check stays idle until showNextItem
        // arms it again.
        if (!isOrderItemOnTable && customerArrivedNextItemCreated && orderItem != null)  //Check is item is over table or not
        {
            if (orderItem.GetComponent<Collider>().bounds.Intersects(GameObject.Find("TableCollider").GetComponent<Collider>().bounds))
            {
                isOrderItemOnTable = true;
                directionHand.GetComponent<Renderer>().enabled = false;
                iTween.Stop(directionHand);
                Destroy(orderItem.GetComponent<Drag>());
                iTween.Stop(orderItem);
                orderItem.transform.position = new Vector2(-1.933239f, -2.247256f);
                orderItem.GetComponent<tk2dSprite>().SortingOrder = 13;
                calculator.setTutorialMode(isTutorial);

                // In the tutorial, the calculator is given the expected price and the item's rack
                // drops back to sorting order 5 after playTutorial lifted it.
                if (isTutorial)
                {
                    float price = customers[currentCustomer].order.items[currentItem].itemPrice;
                    calculator.setCurrentItemPrice(customers[currentCustomer].order.items[currentItem].itemPrice);
                    GameObject.Find(customers[currentCustomer].order.items[currentItem].parentRackForImg + "_rack").GetComponent<tk2dSprite>().SortingOrder = 5;
                    Debug.Log("Current item price is" + price);
                }

                calculator.setVisible(true); //Make visiable calculator button
                showParticles(GameObject.Find("ItemPlaceParticles"));
                calculator.enableCalculator(true);

                // The scanner is touched only once it is unlocked, the same check used wherever it
                // is switched.
                if (!PlayerPrefsX.GetBool("SCANNER_LOCKED"))
                {
                    scanner.GetComponent<ScannerScript>().enableScanner(true);
                }
                customerArrivedNextItemCreated = false;
            }
        }
    }

    void showEnterPriceDialog()
    {
        Debug.Log("Inside show enter price");
        calculator.ShowEnterThePrice();
    }

    /// <summary>
    /// Unlock flourish: the rack grows from zero to full size over 1 second with particles at its
    /// position, rocks between 10 and -10 degrees for 2 seconds, then stops upright. Each
    /// showParticles call restarts the burst.
    /// </summary>
    IEnumerator showRackUnlockEffect(GameObject currentRack)
    {
        GameObject.Find("gameplay_item_sparkle (4)").GetComponent<AudioSource>().Play();
        currentRack.transform.localScale = new Vector2(0f, 0f);
        iTween.ScaleTo(currentRack, iTween.Hash("x", 1, "y", 1, "time", 1f));
        GameObject.Find("unlockRackParticles").transform.position = currentRack.transform.position;
        showParticles(GameObject.Find("unlockRackParticles"));
        currentRack.transform.eulerAngles = new Vector3(0f, 0f, 10);

        showParticles(GameObject.Find("unlockRackParticles"));
        iTween.RotateFrom(currentRack, iTween.Hash("z", -10, "speed", 215, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
        yield return new WaitForSeconds(2f);
        showParticles(GameObject.Find("unlockRackParticles"));
        iTween.Stop(currentRack);
        currentRack.transform.eulerAngles = new Vector3(0f, 0f, 0f);
    }

    /// <summary>
    /// After a 1-second delay, an item sprite named item + "_1" appears at the origin and shrinks
    /// while flying to the rack's x over 1.5 seconds. The rack then switches to the updatedRack
    /// sprite and plays the unlock flourish.
    /// </summary>
    IEnumerator showRackUpdateEffect(GameObject currentRack, string item, string updatedRack)
    {
        yield return new WaitForSeconds(1f);
        GameObject newInventory = new GameObject("newInventory");
        tk2dSprite itemImg = newInventory.AddComponent<tk2dSprite>();
        itemImg.GetComponent<tk2dSprite>().Collection = GameObject.Find("tempInventoryItem").GetComponent<tk2dSprite>().Collection;
        itemImg.transform.localScale = new Vector3(1.3f, 1.5f, 1.3f);
        itemImg.SortingOrder = (int)GameManager.SortingOrder.RackItem;
        newInventory.GetComponent<tk2dSprite>().SetSprite(item + "_1");
        newInventory.transform.position = new Vector2(0f, 0f);
        iTween.MoveTo(newInventory, iTween.Hash("x", currentRack.transform.position.x, "time", 1.5f));
        iTween.ScaleTo(newInventory, iTween.Hash("x", 0f, "y", 0f, "time", 1.5f));
        yield return new WaitForSeconds(1.5f);
        currentRack.GetComponent<tk2dSprite>().SetSprite(updatedRack);
        StartCoroutine(showRackUnlockEffect(currentRack));
    }

    void moveCustomer()
    {
        // Resets the per-customer state first, then walks the customer to x 0.61 over 2.5 seconds;
        // iTween calls showPatienceBar by name on arrival.
        prerequistesOfMovingCustomer();

        iTween.MoveTo(customers[currentCustomer].customerObject, iTween.Hash("x", 0.61,
            "easeType", iTween.EaseType.linear, "time", 2.5f, "oncomplete", "showPatienceBar", "oncompletetarget", gameObject));
    }

    void prerequistesOfMovingCustomer()
    {
        // Clears what remains from the previous payment: the note counters, the change mode, and
        // the x where returned notes start, which is Col_billSlip's x and the point moneyPlaced
        // steps from.
        GameManager.Instance.isCustomerPmtReceived = false;
        GameManager.Instance.totalNotes = 0;
        GameManager.Instance.returnedNotes = 0;
        updateCustomerServedValue();
        directionHand.GetComponent<Renderer>().enabled = false;
        iTween.Stop(directionHand);
        GameManager.Instance.isReturningBalance = false;
        GameManager.Instance.xPosOfBalancePmt = GameObject.Find("Col_billSlip").transform.position.x;

        // GetComponentsInChildren includes CashTransaction itself, and IsChildOf is true when a
        // transform is compared with itself, so every descendant is destroyed and only the root is
        // kept.
        Transform[] trs = GameObject.Find("CashTransaction").GetComponentsInChildren<Transform>();
        foreach (Transform tr in trs)
        {
            if (!GameObject.Find("CashTransaction").transform.IsChildOf(tr))
            {
                Destroy(tr.gameObject);
            }
        }

        if (!PlayerPrefsX.GetBool("CCMACHINE_LOCKED"))
        {
            ccMachine.GetComponent<CCMachineScript>().initializeCCMachine();
        }

        GameObject.Find("Col_billSlip").GetComponent<Renderer>().enabled = false;
        cashierDrawer.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("CardSlot").GetComponent<Animator>().enabled = false;
        GameObject.Find("CardSlot").GetComponent<Renderer>().enabled = false;
        paymentBtn.GetComponent<Renderer>().enabled = false;
        paymentBtn.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("helpDesk").GetComponent<tk2dButton>().enabled = false;
    }

    void playTutorial()
    {

        // Dims the scene with the assistance backdrop at order 9 and lifts the current item's rack
        // to 10 so it stands out above it.
        assistanceBG.transform.position = new Vector2(0, 0);
        assistanceBG.GetComponent<Renderer>().sortingOrder = 9;
        GameObject.Find(customers[currentCustomer].order.items[currentItem].parentRackForImg + "_rack").GetComponent<tk2dSprite>().SortingOrder = 10;
    }

    void showPatienceBar()
    {
        // Arrival handler; the patience timer starts only outside the tutorial. The day-4
        // auto-serve dialog appears once per scene load, and once shown it keeps the power-up
        // offers below from running for the rest of the scene.
        customers[currentCustomer].stopWalkEffect();
        showNextItem();

        if (currentLevel == 1 || GameManager.Instance.isHandAssistanceActivated)
        {
            showHandAssistance(orderItem, GameObject.Find("TableCollider"));
        }

        if (!isTutorial)
        {
            GameObject.Find("helpDesk").GetComponent<tk2dButton>().enabled = true;
            customers[currentCustomer].resetPatienceBar(true);
        }
        else
        {
            playTutorial();
        }

        if (currentLevel == 4 && !autoServDialogShown)
        {
            GameObject.Find("GameDialog").GetComponent<DialogScript>().showDialog(DialogScript.DialogType.AutoServeEarnedDialog);
            autoServDialogShown = true;
        }

        // Power-up offers rotate through lastPowerupDialog, which advances whether or not a dialog
        // appears. None becomes CCMachine and offers the card machine if it is locked and stored
        // coins reach 5000; CCMachine becomes Scanner and offers the scanner at 3000. From Scanner
        // on neither branch runs, and isPowerUpDialogShown limits the scene to one offer.
        if (!autoServDialogShown && !isPowerUpDialogShown)
        {
            if (GameManager.Instance.lastPowerupDialog == GameManager.LastPowerUpDialogFor.CCMachine)
            {
                GameManager.Instance.lastPowerupDialog = GameManager.LastPowerUpDialogFor.Scanner;
                if (PlayerPrefsX.GetBool("SCANNER_LOCKED") && PlayerPrefs.GetInt("COINS_EARNED") >= 3000)
                {
                    isPowerUpDialogShown = true;
                    GameObject.Find("GameDialog").GetComponent<DialogScript>().showDialog(DialogScript.DialogType.UnlockScannerDialog);
                }
            }
            else if (GameManager.Instance.lastPowerupDialog == GameManager.LastPowerUpDialogFor.None)
            {
                GameManager.Instance.lastPowerupDialog = GameManager.LastPowerUpDialogFor.CCMachine;
                if (PlayerPrefsX.GetBool("CCMACHINE_LOCKED") && PlayerPrefs.GetInt("COINS_EARNED") >= 5000)
                {
                    isPowerUpDialogShown = true;
                    GameObject.Find("GameDialog").GetComponent<DialogScript>().showDialog(DialogScript.DialogType.UnlockCCMachineDialog);
                }
            }

        }

    }

    void setDialogsSortingOrder(GameObject obj)
    {
        // The dialog root goes to the Dialogs order, a child named "Dialog" to 20 and every other
        // child to 21; every child must carry a tk2dSprite.
        obj.GetComponent<tk2dSprite>().SortingOrder = (int)GameManager.SortingOrder.Dialogs;
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            if (obj.transform.GetChild(i).gameObject.name == "Dialog")
            {
                obj.transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().SortingOrder = 20;
            }
            else
            {
                obj.transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().SortingOrder = 21;
            }
        }
    }

    void hideDayDialog()
    {
        dayNumImg.SetActive(false);
    }

    void updateCustomerServedValue()
    {
        // currentCustomer is 0-based and has already advanced when moveCustomer calls this, so the
        // first customer of 5 shows "0/5" and the second shows "1/5".
        GameObject.Find("CharactersCount").GetComponent<TextMesh>().text = currentCustomer + "/" + levels[currentLevel - 1].totalCustomers;
    }

    void showNextItem()
    {
        // Creates the current order item as a hidden sprite at its rack's position, finding the
        // rack as parentRackForImg + "_rack"; orderItemPicked reveals it. The scanner stays off
        // until the item reaches the table.
        if (!PlayerPrefsX.GetBool("SCANNER_LOCKED"))
        {
            scanner.GetComponent<ScannerScript>().enableScanner(false);
        }
        customers[currentCustomer].showNextItem();
        orderItem = new GameObject("orderItem");
        tk2dSprite itemImg = orderItem.AddComponent<tk2dSprite>();
        itemImg.GetComponent<tk2dSprite>().Collection = GameObject.Find("tempInventoryItem").GetComponent<tk2dSprite>().Collection;
        itemImg.transform.localScale = new Vector3(1.3f, 1.5f, 1.3f);
        itemImg.SortingOrder = (int)GameManager.SortingOrder.RackItem;
        orderItem.GetComponent<tk2dSprite>().SetSprite(customers[currentCustomer].order.items[currentItem].itemImage);
        orderItem.GetComponent<tk2dSprite>().transform.localPosition = new Vector2(GameObject.Find(customers[currentCustomer].order.items[currentItem].parentRackForImg + "_rack").transform.position.x,
            GameObject.Find(customers[currentCustomer].order.items[currentItem].parentRackForImg + "_rack").transform.position.y);
        orderItem.GetComponent<Renderer>().enabled = false;

        // Items from a locked rack get a zero-size collider instead of Drag, so they cannot be
        // dragged to the table.
        if (isRackUnlocked())
        {
            orderItem.AddComponent<Drag>();
        }
        else
        {
            orderItem.AddComponent<BoxCollider>().size = new Vector2(0, 0);
        }

        GameObject.Find("PriceTag").GetComponent<Renderer>().enabled = false;
        GameObject.Find("price").GetComponent<Renderer>().enabled = false;
        // The price tag is reparented to the item so it follows it; code that destroys the item
        // first moves the tag back under LevelManager so the tag survives.
        GameObject.Find("PriceTag").transform.parent = orderItem.transform;
        GameObject.Find("PriceTag").transform.localPosition = new Vector2(0.8365806f, -0.05f);
        GameObject.Find("PriceTag").transform.localScale = new Vector3(1f, 1f, 1f);

        GameObject.Find("price").GetComponent<TextMesh>().text = customers[currentCustomer].order.items[currentItem].itemPrice.ToString();
        GameObject.Find("price").GetComponent<Renderer>().sortingOrder = 15;
        customerArrivedNextItemCreated = true;
    }

    bool isRackUnlocked()
    {
        // Reads the rack from the itemName prefix before the first underscore, so "Spices_2" gives
        // "Spices", and returns false only when that prefix is listed here and its lock flag is
        // set. Names with no underscore or a leading one, and unlisted prefixes, count as
        // unlocked.
        string itemName = customers[currentCustomer].order.items[currentItem].itemName;
        int underscoreIndex = itemName.IndexOf("_");
        if (underscoreIndex > 0)
        {
            string rackName = itemName.Substring(0, underscoreIndex);
            if (rackName == "Shampoos" && PlayerPrefsX.GetBool("SHAMPOORACK_LOCKED"))
            {
                return false;
            }
            if (rackName == "Biscuits" && PlayerPrefsX.GetBool("BISCUITSRACK_LOCKED"))
            {
                return false;
            }
            if (rackName == "Spices" && PlayerPrefsX.GetBool("SPICESRACK_LOCKED"))
            {
                return false;
            }
            if (rackName == "CandyShop" && PlayerPrefsX.GetBool("CANDYSHOPRACK_LOCKED"))
            {
                return false;
            }
            if (rackName == "Gum" && PlayerPrefsX.GetBool("GUMSRACK_LOCKED"))
            {
                return false;
            }
            if (rackName == "Detergents" && PlayerPrefsX.GetBool("PREF_SHAMPOODETERGENTRACK_LOCKED"))
            {
                return false;
            }
            if (rackName == "Jams" && PlayerPrefsX.GetBool("BISCUITSJAMSRACK_LOCKED"))
            {
                return false;
            }
            if (rackName == "Drinks" && PlayerPrefsX.GetBool("MILKDRINKSRACK_LOCKED"))
            {
                return false;
            }
            if (rackName == "Grains" && PlayerPrefsX.GetBool("SPICESGRAINSRACK_LOCKED"))
            {
                return false;
            }
            if (rackName == "Perfumes" && PlayerPrefsX.GetBool("SHAMPOODETERGENTSPERFUMES_LOCKED"))
            {
                return false;
            }
            if (rackName == "Cereals" && PlayerPrefsX.GetBool("BISCUITSJAMSCEREALSRACK_LOCKED"))
            {
                return false;
            }
            if (rackName == "Juices" && PlayerPrefsX.GetBool("MILKDRINKSJUICESRACK_LOCKED"))
            {
                return false;
            }
            if (rackName == "Flour" && PlayerPrefsX.GetBool("SPICESGRAINSFLOURRACK_LOCKED"))
            {
                return false;
            }
            if (rackName == "GroMart" && PlayerPrefsX.GetBool("PREF_GROMARTRACK_LOCKED"))
            {
                return false;
            }
            if (rackName == "CandyLove" && PlayerPrefsX.GetBool("PREF_CANDYLOVERACK_LOCKED"))
            {
                return false;
            }
            if (rackName == "HuhuBakery" && PlayerPrefsX.GetBool("PREF_HUHUBAKERYRACK_LOCKED"))
            {
                return false;
            }
        }
        return true;
    }

    public float getCurrentItemPrice()
    {
        return customers[currentCustomer].order.items[currentItem].itemPrice;
    }

    public GameObject getCurrentItem()
    {
        return orderItem;
    }

    public int getCurrentLevel()
    {
        return currentLevel;
    }

    public CustomerBO getCurrentCustomer()
    {
        return customers[currentCustomer];
    }

    public int getCurrentCustomerNumber()
    {
        return currentCustomer;
    }

    public void setCurrentCustomerNumber(int c)
    {
        currentCustomer = c;
    }

    public bool isMoreCustomerExist()
    {
        // True while a later customer remains: with 5 customers, index 3 gives 5 > 4, which is
        // true, and index 4 gives false.
        if (levels[currentLevel - 1].totalCustomers > (currentCustomer + 1))
        {
            return true;
        }
        return false;
    }
    public void itemPacked()
    {
        // Called when an item lands in the bag. With items left, it resets the table state and
        // creates the next item; after the last item it hides the order bubble and shows the
        // payment button as cash or card. A card customer is switched to cash for good while the
        // card machine is locked.
        currentItem++;
        calculator.enableCalculator(false);
        showParticles(GameObject.Find("bagParticles"));
        if (!PlayerPrefsX.GetBool("SCANNER_LOCKED"))
        {
            scanner.GetComponent<ScannerScript>().enableScanner(false);
        }
        if (customers[currentCustomer].order.items.Length > currentItem)
        {
            isOrderItemOnTable = false;
            calculator.setVisible(false);
            showNextItem();
        }
        else
        {
            customers[currentCustomer].showOrderBubble(false);

            PaymentMode paymentMode = customers[currentCustomer].paymentMode;
            if (paymentMode == PaymentMode.Cash)
            {
                paymentBtn.GetComponent<tk2dSprite>().SetSprite("hand_money");
            }
            else if (paymentMode == PaymentMode.Card)
            {
                if (PlayerPrefsX.GetBool("CCMACHINE_LOCKED"))
                {
                    customers[currentCustomer].paymentMode = PaymentMode.Cash;
                    paymentBtn.GetComponent<tk2dSprite>().SetSprite("hand_money");
                }
                else
                {
                    paymentBtn.GetComponent<tk2dSprite>().SetSprite("CARD-1");
                }

            }

            paymentBtn.GetComponent<Renderer>().enabled = true;
            paymentBtn.transform.position = new Vector2(-0.48f, 0.19f);
            paymentBtn.GetComponent<tk2dButton>().enabled = true;


            // The pointing hand sits 0.6 to the right of and 0.5 below the payment button.
            if (currentLevel == 1 || GameManager.Instance.isHandAssistanceActivated)
            {

                GameObject.Find("Pointinghand").transform.localPosition = new Vector2(paymentBtn.transform.position.x + 0.6f, paymentBtn.transform.position.y - 0.5f);
                GameObject.Find("Pointinghand").GetComponent<Renderer>().enabled = true;
                GameObject.Find("Pointinghand").GetComponent<Animator>().enabled = true;
            }
        }
    }

    public void recieptGiven()
    {
        // Ends the current customer, whether reached from a normal checkout, auto-serve or a
        // timeout.
        GameObject billSlip = GameObject.Find("POSbillSlip");
        bool isEarnedCoins = false;
        if (!IsCustomerGoneAngry)
        {
            IsCustomerGoneAngry = false;
            GameObject.Find("gameplay_item_sparkle (3)").GetComponent<AudioSource>().Play();
        }
        calculator.setVisible(false);
        customers[currentCustomer].startPatienceBar(false);


        // Payout depends on the day and the remaining patience. On days 1 to 3 every customer pays
        // 500, with a 10 bonus and a coin burst only if patience remains. On later days, patience
        // above 20 pays 500 plus 10, above 0 up to 20 pays 250 plus 5, and none pays nothing, so
        // day 5 with 12 left gives 250 and bonus 5. The counter animation starts from the total
        // before the add.
        if (currentLevel <= 3 && customers[currentCustomer].getPatienceTime() > 0)
        {
            StartCoroutine(coinsCounter(GameManager.Instance.coinsEarned, 500));
            GameManager.Instance.coinsEarned += 500;
            coinsEarnedInLevel += 500;
            bonus += 10;
            isEarnedCoins = true;
        }
        else if (currentLevel <= 3 && customers[currentCustomer].getPatienceTime() <= 0)
        {
            StartCoroutine(coinsCounter(GameManager.Instance.coinsEarned, 500));
            GameManager.Instance.coinsEarned += 500;
            coinsEarnedInLevel += 500;
        }
        else if (customers[currentCustomer].getPatienceTime() > 20)
        {
            StartCoroutine(coinsCounter(GameManager.Instance.coinsEarned, 500));
            GameManager.Instance.coinsEarned += 500;
            isEarnedCoins = true;
            coinsEarnedInLevel += 500;
            bonus += 10;

        }
        else if (customers[currentCustomer].getPatienceTime() > 0)
        {
            StartCoroutine(coinsCounter(GameManager.Instance.coinsEarned, 250));
            GameManager.Instance.coinsEarned += 250;
            isEarnedCoins = true;
            bonus += 5;
            coinsEarnedInLevel += 250;
        }


        if (customers[currentCustomer].getPatienceTime() > 0)
        {
            customers[currentCustomer].patienceLevelChanged("CUSTOMER_EXP_HAPPY");
        }

        if (isEarnedCoins)
        {
            GameObject coins = GameObject.Find("CoinsParticles");
            coins.transform.position = customers[currentCustomer].customerObject.transform.position;
            showParticles(coins);
        }



        calculator.initializeCalculator();
        GameObject.Find("Col_Return").GetComponent<Renderer>().enabled = false;
        GameObject.Find("AngrySmoke").GetComponent<ParticleSystem>().Stop();
        iTween.Stop(customers[currentCustomer].customerFace);
        // The customer slides off to x 10.52 over 1.5 seconds while the next one is prepared.
        iTween.MoveTo(customers[currentCustomer].customerObject, iTween.Hash("x", 10.52, "easeType", iTween.EaseType.easeInBack,
           "time", 1.5f, "oncomplete", "", "oncompletetarget", gameObject));
        showParticles(GameObject.Find("MovementSpark"));
        showParticles(GameObject.Find("Hit"));
        directionHand.GetComponent<Renderer>().enabled = false;
        iTween.Stop(directionHand);
        // Same test as isMoreCustomerExist. The slip for the leaving customer's payment mode is
        // emptied and stripped of drag and collider before currentCustomer advances, since
        // paymentMode is read from that customer.
        if (levels[currentLevel - 1].totalCustomers > (currentCustomer + 1))
        {
            isOrderItemOnTable = false;
            currentItem = 0;
            if (customers[currentCustomer].paymentMode == PaymentMode.Cash)
            {
                cashierBillSlip.GetComponent<tk2dSpriteAnimator>().enabled = false;
                cashierBillSlip.GetComponent<tk2dSprite>().SetSprite("empty");
                Destroy(cashierBillSlip.GetComponent<Drag>());
                Destroy(cashierBillSlip.GetComponent<BoxCollider>());
                cashierBillSlip.transform.localPosition = new Vector2(10f, 10f);
            }
            else if (customers[currentCustomer].paymentMode == PaymentMode.Card)
            {
                billSlip.GetComponent<tk2dSpriteAnimator>().enabled = false;
                billSlip.GetComponent<tk2dSprite>().SetSprite("empty");
                ccMachine.transform.position = new Vector2(0.73f, -7.08f);
                ccMachine.SendMessage("initializeCCMachine");
                Destroy(billSlip.GetComponent<Drag>());
                Destroy(billSlip.GetComponent<BoxCollider>());
                billSlip.transform.localPosition = new Vector2(0.03f, 2.43f);
            }
            Debug.Log("*** current customer b4 ********" + currentCustomer);
            currentCustomer++;
            Debug.Log("*** current customer ********" + currentCustomer);
            moveCustomer();
        }
        else
        {
            // For the last customer, the cash area is cleared as in prerequistesOfMovingCustomer
            // and the day ends.
            Transform[] trs = GameObject.Find("CashTransaction").GetComponentsInChildren<Transform>();
            foreach (Transform tr in trs)
            {
                if (!GameObject.Find("CashTransaction").transform.IsChildOf(tr))
                {
                    Destroy(tr.gameObject);
                }
            }

            if (customers[currentCustomer].paymentMode == PaymentMode.Cash)
            {
                cashierBillSlip.GetComponent<tk2dSprite>().SetSprite("empty");
                cashierBillSlip.transform.localPosition = new Vector2(10f, 10f);
            }
            else if (customers[currentCustomer].paymentMode == PaymentMode.Card)
            {
                billSlip.transform.localPosition = new Vector2(0.03f, 2.43f);
                billSlip.GetComponent<tk2dSprite>().SetSprite("empty");
                ccMachine.transform.position = new Vector2(0.73f, -7.08f);
                ccMachine.SendMessage("initializeCCMachine");
            }

            StartCoroutine(showSuccessDialog());
        }

    }

    void UpdateLevel(bool updateLevel)
    {

        // With true, currentLevel advances after a completed day unless it is the last, is saved,
        // and isLevelUpdated is set. With false, for replay, it steps back so the same day
        // reloads. Finishing day 6 makes it 7 and a replay returns it to 6; on the last day
        // neither step happens.
        if (updateLevel)
        {
            if (!isLastLevel())
            {
                currentLevel++;
                setLevelPreference();
                isLevelUpdated = true;
            }
        }
        else if (!updateLevel && isLevelCompleted && !isLastLevel())
        {
            currentLevel--;
            setLevelPreference();
        }
    }

    IEnumerator coinsCounter(int previouslyEarned, int earnedNow)
    {
        // Counts the display up by 5 at most once per 0.01 seconds, one step per frame at most,
        // with each step starting a new coroutine, so 500 takes 100 steps and 250 takes 50.
        // localCoinCounter is a field shared by every running counter, and it is reset to 0 before
        // the final pulse.
        yield return new WaitForSeconds(0.01f);
        if (localCoinCounter < earnedNow)
        {
            localCoinCounter += 5;
            coinsCountText.GetComponent<TextMesh>().text = (previouslyEarned + localCoinCounter).ToString();
            StartCoroutine(coinsCounter(previouslyEarned, earnedNow));
        }
        else
        {
            localCoinCounter = 0;
            StartCoroutine(showCoinsCountScaleEffect());
        }
    }

    public int getCoinsEarned()
    {
        return coinsEarnedInLevel;
    }

    public int getCoinsBonus()
    {
        return bonus;
    }

    public int getPreviouslyEarnedCoins()
    {
        // Total from before this day: 3000 overall with 750 earned today gives 2250.
        Debug.Log("Previous coins ****" + (GameManager.Instance.coinsEarned - coinsEarnedInLevel));
        return (GameManager.Instance.coinsEarned - coinsEarnedInLevel);
    }

    IEnumerator showSuccessDialog()
    {
        // Ends the day: closes the tutorial, advances and saves the level, and saves coins with
        // the day's bonus added along with the auto-serve and relax counts. After 2 seconds it
        // plays the completion sound, dialog and particles, and an interstitial follows only while
        // REMOVEADS_LOCKED is true.
        if (isTutorial)
        {
            isTutorial = false;
            Destroy(GameObject.Find("tutorialBG"));
        }

        isLevelCompleted = true;
        UpdateLevel(true);
        if (currentLevel <= TOTAL_LEVELS)
        {
            print("CurrentLevel On Level Complette" + currentLevel);
            PlayerPrefs.SetInt("COINS_EARNED", (GameManager.Instance.coinsEarned + bonus));
            PlayerPrefs.SetInt("AUTOSERV_QTY", GameManager.Instance.autoServe);
            PlayerPrefs.SetInt("RELAX_QTY", GameManager.Instance.relaxAvailable);
        }
        yield return new WaitForSeconds(2f);
        GameObject.Find("gameplay_level_complete").GetComponent<AudioSource>().Play();
        GameObject.Find("GameDialog").GetComponent<DialogScript>().showDialog(DialogScript.DialogType.LevelCompleteDialog);
        GameObject.Find("CoinsRainyParticles").GetComponent<ParticleSystem>().Play();
        GameObject.Find("CoinsRainyParticles").GetComponent<Renderer>().enabled = true;
        GameObject.Find("CoinsRainyParticles").GetComponent<Renderer>().sortingOrder = 20;
        GameObject.Find("LevelCompleteParticles").GetComponent<ParticleSystem>().Play();
        GameObject.Find("LevelCompleteParticles").GetComponent<Renderer>().sortingOrder = 21;
        yield return new WaitForSeconds(0.3f);
        ConsoliAds.Instance.LogScreen("Level complete Dialog");
        if (PlayerPrefsX.GetBool("REMOVEADS_LOCKED"))
        {
            ConsoliAds.Instance.ShowInterstitial(3);
        }
    }

    public IEnumerator showGameOverDialog()
    {
        // Saves progress without any bonus, shows the game-over dialog, and blocks the gameplay
        // buttons 0.3 seconds later.
        ConsoliAds.Instance.LogScreen("Game over dialog");
        if (PlayerPrefsX.GetBool("REMOVEADS_LOCKED"))
        {
            ConsoliAds.Instance.ShowInterstitial(3);
        }
        PlayerPrefs.SetInt("COINS_EARNED", GameManager.Instance.coinsEarned);
        PlayerPrefs.SetInt("AUTOSERV_QTY", GameManager.Instance.autoServe);
        PlayerPrefs.SetInt("RELAX_QTY", GameManager.Instance.relaxAvailable);
        GameObject.Find("gameplay_level_fail").GetComponent<AudioSource>().Play();
        GameObject.Find("GameDialog").GetComponent<DialogScript>().showDialog(DialogScript.DialogType.GameOverDialog);
        yield return new WaitForSeconds(0.3f);
        enableGamePlayBtns(false);
    }

    void POSBtnPressed()
    {
        // While the card machine is locked, the POS button opens the store; otherwise it does
        // nothing.
        print("Pos btn pressed");
        if (PlayerPrefsX.GetBool("CCMACHINE_LOCKED"))
        {
            goToStoreFromPowerUp();
        }

    }

    public void NextLevel()
    {
        // showSuccessDialog has already advanced and saved currentLevel, so reloading scene 3
        // starts the next day.
        GameManager.Instance.comingFromScene = GameManager.SceneName.Gameplay;
        Application.LoadLevel(3);
    }

    void setLevelPreference()
    {
        PlayerPrefs.SetInt("CURRENT_LEVEL", currentLevel);
    }
    public void mainMenuOnly()
    {
        // Time.timeScale is restored to 1 before leaving, because a pause set it to 0 and the
        // value carries over to the next scene.
        GameManager.Instance.comingFromScene = GameManager.SceneName.Gameplay;
        setLevelPreference();
        PlayerPrefs.SetString("PREF_LAST_MINIMIZED", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        Time.timeScale = 1;
        PlayerPrefs.SetString("PREF_LAST_MINIMIZED", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        Application.LoadLevel(1);
    }

    public void replayOnly()
    {
        // UpdateLevel(false) undoes the day advance before the level is saved and scene 3 is
        // reloaded.
        UpdateLevel(false);
        GameManager.Instance.comingFromScene = GameManager.SceneName.Gameplay;
        setLevelPreference();
        Application.LoadLevel(3);
    }

    public IEnumerator PauseBtnPressed()
    {
        // The 0.3-second wait runs before time is frozen, because WaitForSeconds would never
        // finish with timeScale at 0.
        GameObject.Find("GP").GetComponent<AudioSource>().Stop();
        GameObject.Find("GameDialog").GetComponent<DialogScript>().showDialog(DialogScript.DialogType.PauseDialog);
        yield return new WaitForSeconds(0.3f);
        enableGameplay(false);
        ConsoliAds.Instance.LogScreen("Game Paused");
        if (PlayerPrefsX.GetBool("REMOVEADS_LOCKED"))
        {
            ConsoliAds.Instance.ShowInterstitial(3);
        }
    }

    public void resumeGame()
    {
        // Counterpart to PauseBtnPressed: restarts the music and unfreezes play.
        GameObject.Find("GP").GetComponent<AudioSource>().Play();
        enableGameplay(true);
    }
}
