/*
 * Event handlers for one customer's checkout: picking up and scanning the order item, paying with
 * notes or card, returning change through the bill slip, and leaving early through auto-serve or a
 * patience timeout. Most handlers share per-customer state with the Gameplay partial (orderItem,
 * isOrderItemOnTable, currentCustomer) and with GameManager.Instance counters such as totalNotes,
 * returnedNotes and isReturningBalance. On day 1, or whenever hand assistance is on, each step
 * calls showHandAssistance to point from the object just handled to the next target. The early
 * exits converge on recieptGiven, which moves on to the next customer or ends the day.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class LevelManagerScript : MonoBehaviour
{
    /// <summary>
    /// Runs once a rewarded video finishes: restarts the music, unpauses, and adds 100 to the
    /// stored COINS_EARNED value directly without touching GameManager.Instance.coinsEarned.
    /// </summary>
    public void resumeAfterRewardedAd()
    {
        GameObject.Find("GP").GetComponent<AudioSource>().Play();
        enableGameplay(true);
        PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") + 100);
    }

    /// <summary>
    /// Debug dump of the stored unlock flags; an AUTOSERV_QTY of -1 means that key has not been
    /// saved yet.
    /// </summary>
    private void printPreferences()
    {
        Debug.Log("PREF_FIRST TIME---" + PlayerPrefsX.GetBool("isNotFirstTime"));
        Debug.Log("PREF_REMOVEADS---" + PlayerPrefsX.GetBool("REMOVEADS_LOCKED"));
        Debug.Log("PREF_CCMACHINE---" + PlayerPrefsX.GetBool("CCMACHINE_LOCKED"));
        Debug.Log("PREF_SCANNER---" + PlayerPrefsX.GetBool("SCANNER_LOCKED"));
        Debug.Log("PREF_AUTOSERV---" + PlayerPrefs.GetInt("AUTOSERV_QTY", -1));
        Debug.Log("PREF_CURRLEVEL---" + PlayerPrefs.GetInt("CURRENT_LEVEL"));

        Debug.Log("PREF_SHAMPOORACK---" + PlayerPrefsX.GetBool("SHAMPOORACK_LOCKED"));
        Debug.Log("PREF_BISCUITRACK---" + PlayerPrefsX.GetBool("BISCUITSRACK_LOCKED"));
        Debug.Log("PREF_DETERGENTRACK---" + PlayerPrefsX.GetBool("PREF_SHAMPOODETERGENTRACK_LOCKED"));

        Debug.Log("PREF_SPICESRACK---" + PlayerPrefsX.GetBool("SPICESRACK_LOCKED"));
        Debug.Log("PREF_DRINKSRACK---" + PlayerPrefsX.GetBool("MILKDRINKSRACK_LOCKED"));
        Debug.Log("PREF_CANDYSHOP---" + PlayerPrefsX.GetBool("CANDYSHOPRACK_LOCKED"));

        Debug.Log("PREF_JAMSRACK---" + PlayerPrefsX.GetBool("BISCUITSJAMSRACK_LOCKED"));
        Debug.Log("PREF_GUMSRACK---" + PlayerPrefsX.GetBool("GUMSRACK_LOCKED"));
        Debug.Log("PREF_PERFUMESRACK---" + PlayerPrefsX.GetBool("SHAMPOODETERGENTSPERFUMES_LOCKED"));


        Debug.Log("PREF_GRAINSRACK---" + PlayerPrefsX.GetBool("SPICESGRAINSRACK_LOCKED"));
        Debug.Log("PREF_JUICESRACK---" + PlayerPrefsX.GetBool("MILKDRINKSJUICESRACK_LOCKED"));
        Debug.Log("PREF_CEREALSRACK---" + PlayerPrefsX.GetBool("BISCUITSJAMSCEREALSRACK_LOCKED"));

        Debug.Log("PREF_FLOURRACK---" + PlayerPrefsX.GetBool("SPICESGRAINSFLOURRACK_LOCKED"));
    }

    /// <summary>
    /// The three store entries each record which scene the store was opened from, then load the
    /// scene at build index 4.
    /// </summary>
    public void goToStoreFromUpgrade()
    {
        GameManager.Instance.comingFromScene = GameManager.SceneName.Upgrade;
        Application.LoadLevel(4);
    }

    public void goToStoreFromPowerUp()
    {
        GameManager.Instance.comingFromScene = GameManager.SceneName.PowerUp;
        Application.LoadLevel(4);
    }

    public void goToStoreFromSpecial()
    {
        GameManager.Instance.comingFromScene = GameManager.SceneName.Special;
        Application.LoadLevel(4);
    }

    /// <summary>
    /// Coroutine for the cash drawer: it slides the cash tray up over 0.5 seconds, disables the
    /// drawer button so further presses do nothing, and waits for the slide to end.
    /// </summary>
    IEnumerator cashierDrawerPressed()
    {
        GameObject.Find("Pointinghand").GetComponent<Renderer>().enabled = false;
        GameObject.Find("Pointinghand").GetComponent<Animator>().enabled = false;
        GameObject.Find("CashTray").GetComponent<Renderer>().enabled = false;
        iTween.MoveTo(GameObject.Find("CashTray"), iTween.Hash("y", -1.89f, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack));
        GameObject.Find("CashTray").GetComponent<Renderer>().enabled = true;
        cashierDrawer.GetComponent<tk2dButton>().enabled = false;
        yield return new WaitForSeconds(0.5f);

        // While change is still owed and guidance is on, the hand points from the payment button
        // to the tray and stays visible; in every other case it is hidden.
        if (GameManager.Instance.balance > 0)
        {
            if (currentLevel == 1 || GameManager.Instance.isHandAssistanceActivated)
            {
                showHandAssistance(paymentBtn, GameObject.Find("CashTray"));
                yield break;
            }
        }
        directionHand.GetComponent<Renderer>().enabled = false;
    }

    /// <summary>
    /// Spends one auto-serve to finish the current customer without a checkout. It drops the tray
    /// and moves the price tag under LevelManager before destroying the order item, so the tag is
    /// not destroyed with it. It then clears the payment button's children and hands over to
    /// recieptGiven. With no auto-serves left, nothing is spent and showAutoServeUnavailableDialog
    /// is called instead.
    /// </summary>
    public void automaticallyDealCustomer()
    {
        if (GameManager.Instance.autoServe > 0)
        {
            GameManager.Instance.autoServe--;
            autoServText.GetComponent<TextMesh>().text = GameManager.Instance.autoServe.ToString();
            iTween.MoveTo(GameObject.Find("CashTray"), iTween.Hash("y", -5.31f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutBack));
            GameObject.Find("PriceTag").transform.parent = GameObject.Find("LevelManager").transform;
            GameObject.Find("PriceTag").GetComponent<Renderer>().enabled = false;
            GameObject.Find("price").GetComponent<Renderer>().enabled = false;
            GameObject.Destroy(GameObject.Find("orderItem"));
            // Destroy takes effect only at the end of the frame, so childCount stays constant and
            // this index loop reaches every child.
            for (int i = 0; i < paymentBtn.transform.childCount; i++)
            {
                Destroy(paymentBtn.transform.GetChild(i).gameObject);
            }

            recieptGiven();
        }
        else
        {
            showAutoServeUnavailableDialog();
        }
    }

    /// <summary>
    /// Spends one relax charge to refill the current customer's patience bar; with zero charges the
    /// call does nothing.
    /// </summary>
    public void relaxCustomer()
    {
        Debug.Log("relaxCustomer");
        if (GameManager.Instance.relaxAvailable > 0)
        {
            GameManager.Instance.relaxAvailable--;
            relaxCountText.GetComponent<TextMesh>().text = GameManager.Instance.relaxAvailable.ToString();
            showParticles(GameObject.Find("SparklesGreen"));
            customers[currentCustomer].resetPatienceBar(true);

        }
    }

    /// <summary>
    /// Every burst plays at sorting order 19 and is stopped 1.5 seconds later by stopParticles. An
    /// object whose name contains "Coins" also flies along the iTween path "p1" over the same 1.5
    /// seconds.
    /// </summary>
    private void showParticles(GameObject particle)
    {
        if (particle.name.Contains("Coins"))
        {
            particle.GetComponent<Renderer>().sortingOrder = 19;
            particle.GetComponent<ParticleSystem>().Play();
            iTween.MoveTo(particle, iTween.Hash("path", iTweenPath.GetPath("p1"), "time", 1.5f, "easeType", iTween.EaseType.linear));
            StartCoroutine(stopParticles(particle));
        }
        else
        {
            particle.GetComponent<Renderer>().sortingOrder = 19;
            particle.GetComponent<ParticleSystem>().Play();
            StartCoroutine(stopParticles(particle));
        }
    }

    /// <summary>
    /// Pulses the coin total between scale 0.1 and 0.15 twice, taking 0.3 seconds per step and
    /// ending at 0.1.
    /// </summary>
    private IEnumerator showCoinsCountScaleEffect()
    {
        iTween.ScaleTo(coinsCountText, iTween.Hash("x", 0.15f, "y", 0.15f, "time", 0.3, "easeType", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(coinsCountText, iTween.Hash("x", 0.1f, "y", 0.1f, "time", 0.3, "easeType", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(coinsCountText, iTween.Hash("x", 0.15f, "y", 0.15f, "time", 0.3, "easeType", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(coinsCountText, iTween.Hash("x", 0.1f, "y", 0.1f, "time", 0.3, "easeType", iTween.EaseType.linear));
    }

    void showAutoServeUnavailableDialog()
    {
    }

    /// <summary>
    /// Moves the no-auto-serve dialog back to its parked position.
    /// </summary>
    private void hideAutoServeUnavailableDialog()
    {
        GameObject.Find("DontHaveAutoServe").transform.position = new Vector2(-16.94f, 0.00f);
    }
    public void hideRackPurchaseDialog()
    {
        enableGameplay(true);
    }

    /// <summary>
    /// Runs when the current customer's patience runs out. While a life remains, it spends one and
    /// sends the customer away as auto-serve does, also parking the card machine and setting
    /// IsCustomerGoneAngry before calling recieptGiven. For example, with 1 life the customer
    /// leaves and lives becomes 0; the next timeout then takes the else branch and starts the
    /// game-over dialog.
    /// </summary>
    public void timerFinished()
    {
        if (GameManager.Instance.lives > 0)
        {
            GameManager.Instance.lives--;
            GameObject.Find("gameplay_item_sparkle (5)").GetComponent<AudioSource>().Play();
            GameObject.Find("heartText").GetComponent<Renderer>().sortingOrder = 18;
            GameObject.Find("heartText").GetComponent<TextMesh>().text = GameManager.Instance.lives.ToString();
            iTween.MoveTo(GameObject.Find("CashTray"), iTween.Hash("y", -5.31f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutBack));
            GameObject.Find("PriceTag").transform.parent = GameObject.Find("LevelManager").transform;
            GameObject.Find("PriceTag").GetComponent<Renderer>().enabled = false;
            GameObject.Find("price").GetComponent<Renderer>().enabled = false;
            ccMachine.transform.position = new Vector2(1.16f, -7.08f);
            GameObject.Destroy(GameObject.Find("orderItem"));
            for (int i = 0; i < paymentBtn.transform.childCount; i++)
            {
                Destroy(paymentBtn.transform.GetChild(i).gameObject);
            }
            IsCustomerGoneAngry = true;
            recieptGiven();
        }
        else
        {
            GameObject.Find("gameplay_item_sparkle (5)").GetComponent<AudioSource>().Play();
            GameObject.Find("AngrySmoke").GetComponent<ParticleSystem>().Stop();
            StartCoroutine(showGameOverDialog());

        }
    }

    /// <summary>
    /// Removing the handler before adding it stops repeated calls from subscribing it twice.
    /// Availability is stored, but the video is requested either way.
    /// </summary>
    public void rewardedVideo()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= rewardedVideoCompleteEvent;
        ConsoliAds.onRewardedVideoAdCompletedEvent += rewardedVideoCompleteEvent;
        GameManager.Instance.isrewardedVideoAvailable = ConsoliAds.Instance.IsRewardedVideoAvailable(4);
        ConsoliAds.Instance.ShowRewardedVideo(4);
    }
    /// <summary>
    /// Unsubscribes itself first, so one completed video resumes the game only once.
    /// </summary>
    private void rewardedVideoCompleteEvent()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= rewardedVideoCompleteEvent;
        resumeAfterRewardedAd();
    }
    ///////////////////////////////////////Event Listeners//////////////////////////////////////////

    public void orderItemPicked()
    {
        // Fired when the player picks up the order item, which is raised above the table. If it is
        // not yet placed, it is made visible with its price tag and popped from scale 0.2 to 0.7
        // over 0.2 seconds; once it is on the table, only the sorting order changes.
        orderItem.GetComponent<tk2dSprite>().SortingOrder = 17;
        if (!isOrderItemOnTable)
        {
            orderItem.GetComponent<Renderer>().enabled = true;
            GameObject.Find("newBtnSound").GetComponent<AudioSource>().Play();
            GameObject.Find("PriceTag").GetComponent<Renderer>().enabled = true;
            GameObject.Find("price").GetComponent<Renderer>().enabled = true;
            orderItem.transform.localScale = new Vector2(0.2f, 0.2f);
            iTween.ScaleTo(orderItem, iTween.Hash("x", 0.7f, "y", 0.7f, "time", 0.2f));
        }
    }
    /// <summary>
    /// Starts the change-returned sequence: shows the bill slip, plays its print animation and
    /// drops the cash tray. The help desk and drawer stay disabled until completeAnimation runs,
    /// and assigning AnimationCompleted replaces any handler set earlier.
    /// </summary>
    public void balanceReturned()
    {
        cashierBillSlip.transform.localPosition = new Vector2(-0.38f, 1.53f);
        cashierBillSlip.GetComponent<tk2dSpriteAnimator>().enabled = true;
        GameObject.Find("TILL RECEIPT").GetComponent<AudioSource>().Play();
        GameObject.Find("helpDesk").GetComponent<tk2dButton>().enabled = false;
        cashierDrawer.GetComponent<tk2dButton>().enabled = false;
        cashierBillSlip.GetComponent<tk2dSpriteAnimator>().enabled = true;
        cashierBillSlip.GetComponent<tk2dSpriteAnimator>().Play();
        cashierBillSlip.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = completeAnimation;
        iTween.MoveTo(GameObject.Find("CashTray"), iTween.Hash("y", -5.31f, "time", 0.5f, "easeType", iTween.EaseType.easeInOutBack));
    }

    /// <summary>
    /// Runs when the slip animation ends. The slip becomes draggable with a re-centred collider,
    /// the help desk is re-enabled, and guidance points from the slip to Col_Return.
    /// </summary>
    private void completeAnimation(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        cashierBillSlip.AddComponent<Drag>();
        cashierBillSlip.GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
        GameObject.Find("helpDesk").GetComponent<tk2dButton>().enabled = true;
        if (currentLevel == 1 || GameManager.Instance.isHandAssistanceActivated)
        {
            showHandAssistance(cashierBillSlip, GameObject.Find("Col_Return"));
        }
    }
    private void enableBillSlipDrag(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        cashierBillSlip.AddComponent<Drag>();
    }
    /// <summary>
    /// Called for each note dropped in place. When taking payment, every note is hidden and
    /// counted, and once the count reaches totalNotes the bill is deducted through CashTransaction.
    /// When returning change, notes are laid in a row 0.2 units apart, starting from
    /// xPosOfBalancePmt at the height of the matching "Col_" object, and the last note triggers
    /// balanceReturned.
    /// </summary>
    public void moneyPlaced(GameObject money)
    {
        directionHand.GetComponent<Renderer>().enabled = false;
        iTween.Stop(directionHand);
        if (!GameManager.Instance.isReturningBalance)
        {
            GameManager.Instance.returnedNotes++;


            // The check is equality, not greater-or-equal, so only the call that reaches
            // totalNotes deducts: with totalNotes 3, the third call does.
            if (GameManager.Instance.totalNotes == GameManager.Instance.returnedNotes)
            {
                Debug.Log("Bill Deducted");
                showParticles(GameObject.Find("DollarParticles"));
                GameObject.Find("CashTransaction").SendMessage("deductBill");

                money.SetActive(false);

            }
            else
            {
                Debug.Log("Bill Deducted2");
                money.SetActive(false);
            }
        }
        else
        {
            GameManager.Instance.xPosOfBalancePmt = GameManager.Instance.xPosOfBalancePmt + 0.2f;
            money.transform.position = new Vector2(GameManager.Instance.xPosOfBalancePmt, GameObject.Find("Col_" + money.name).transform.position.y);
            GameManager.Instance.returnedNotes++;


            if (GameManager.Instance.totalNotes == GameManager.Instance.returnedNotes)
            {
                balanceReturned();
            }

            // Removing the drag and note scripts leaves a returned note fixed where it was laid.
            Destroy(money.GetComponent<DollarNoteScript>());
            Destroy(money.GetComponent<Drag>());
            if (money.GetComponent<iTween>())
            {
                Destroy(money.GetComponent<iTween>());
            }

        }
    }

    /// <summary>
    /// Scanner path for pricing, ignored unless the item is already on the table. It adds the item
    /// price to totalBill, shows the total on the calculator, and arms the item for packing into
    /// the current customer's bag, the same hookup correctPriceEntered makes for typed prices.
    /// </summary>
    private void itemScanned()
    {
        if (isOrderItemOnTable)
        {

            GameManager.Instance.isItemValueEntered = true;
            GameManager.Instance.totalBill = GameManager.Instance.totalBill + getCurrentItemPrice();
            calculator.text.GetComponent<TextMesh>().text = GameManager.Instance.totalBill.ToString();

            if (currentLevel == 1 || GameManager.Instance.isHandAssistanceActivated)
            {
                showHandAssistance(getCurrentItem(), customers[currentCustomer].getBag());
            }
            calculator.HideEnterThePrice();
            orderItem.AddComponent<ItemPackedScript>();
            orderItem.GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
            orderItem.GetComponent<ItemPackedScript>().toCollideWith = customers[currentCustomer].getBag();
        }
    }
    /// <summary>
    /// Places the guiding hand on start and lets MoveHand animate it toward end; neither argument
    /// may be null.
    /// </summary>
    public void showHandAssistance(GameObject start, GameObject end)
    {
        directionHand.GetComponent<Renderer>().enabled = true;
        directionHand.transform.position = start.transform.position;
        directionHand.GetComponent<MoveHand>().StartFrom = start;
        directionHand.GetComponent<MoveHand>().EndAt = end;
        directionHand.GetComponent<MoveHand>().moveForward();
    }

    /// <summary>
    /// Typed-price path: arms the item for packing into the bag as itemScanned does, but leaves
    /// totalBill untouched and also sets the collider size.
    /// </summary>
    public void correctPriceEntered()
    {
        orderItem.AddComponent<ItemPackedScript>();
        orderItem.GetComponent<ItemPackedScript>().toCollideWith = customers[currentCustomer].getBag();
        orderItem.GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
        orderItem.GetComponent<BoxCollider>().size = new Vector3(2.36f, 1.47f, 0);
        if (currentLevel == 1 || GameManager.Instance.isHandAssistanceActivated)
        {
            Debug.Log("Current Customer****" + currentCustomer);
            showHandAssistance(getCurrentItem(), customers[currentCustomer].getBag());
        }
    }
    /// <summary>
    /// Toggles hand assistance, saves it under HAND_ASSISTANCE and greys the button when it is off;
    /// turning it off also stops and hides any hand currently showing.
    /// </summary>
    private void handAssistanceBtnPressed()
    {
        if (GameManager.Instance.isHandAssistanceActivated)
        {

            iTween.Stop(directionHand);
            directionHand.GetComponent<Renderer>().enabled = false;
            GameObject.Find("Pointinghand").GetComponent<Renderer>().enabled = false;

            GameManager.Instance.isHandAssistanceActivated = false;

            handAssistanceBtn.GetComponent<tk2dSprite>().color = new Color(0.36078432f, 0.36078432f, 0.36078432f, 255);
            PlayerPrefsX.SetBool("HAND_ASSISTANCE", false);
        }
        else
        {

            GameManager.Instance.isHandAssistanceActivated = true;

            handAssistanceBtn.GetComponent<tk2dSprite>().color = new Color(255, 255, 255, 255);
            PlayerPrefsX.SetBool("HAND_ASSISTANCE", true);
        }
    }
    private void setMyScenario(string objectName)
    {
        if (objectName == "OBJECT_CCMACHINE")
        {
        }
    }
    ///////////////////////////////////////Utility Functions//////////////////////////////////////////
    // Asks of the day played: once it is completed, currentLevel already holds the next day.
    public bool isLastLevel()
    {
        // On the final day, UpdateLevel(true) skips the increment, so isLevelUpdated stays false
        // and this keeps returning true. On an earlier day the increment sets isLevelUpdated, so
        // reaching TOTAL_LEVELS that way still returns false.
        return currentLevel == TOTAL_LEVELS && !isLevelUpdated;
    }
    private void initializeHandAssistance()
    {
        // On day 1 the toggle is hidden and disabled, since every guidance check already passes
        // through currentLevel == 1; on later days its colour reflects the saved state.
        if (currentLevel > 1)
        {
            if (GameManager.Instance.isHandAssistanceActivated)
            {
                handAssistanceBtn.GetComponent<tk2dSprite>().color = new Color(255, 255, 255, 255);
            }
            else
            {
                handAssistanceBtn.GetComponent<tk2dSprite>().color = new Color(0.36078432f, 0.36078432f, 0.36078432f, 255);
            }
        }
        else
        {
            GameObject.Find("AssistanceBtnBack").GetComponent<Renderer>().enabled = false;
            handAssistanceBtn.GetComponent<Renderer>().enabled = false;
            handAssistanceBtn.GetComponent<tk2dButton>().enabled = false;
        }
    }
    /// <summary>
    /// Moves the assistance backdrop to the origin at sorting order 19 and lifts each passed object
    /// to 21 so it shows above the backdrop; each object must carry a tk2dSprite.
    /// </summary>
    private void showAssistance(GameObject[] obj)
    {
        assistanceBG.transform.position = new Vector2(0, 0);
        assistanceBG.GetComponent<tk2dSprite>().SortingOrder = 19;
        for (int i = 0; i < obj.Length; i++)
        {
            obj[i].GetComponent<tk2dSprite>().SortingOrder = 21;
        }

    }
    /// <summary>
    /// Once the change is worked out, guidance points from the cash tray to Col_Return.
    /// </summary>
    public void balanceCalculated()
    {
        if (currentLevel == 1 || GameManager.Instance.isHandAssistanceActivated)
        {
            Debug.Log("*******Inside balance calculatd");
            directionHand.GetComponent<MeshRenderer>().enabled = true;
            showHandAssistance(GameObject.Find("CashTray"), GameObject.Find("Col_Return"));
        }
    }


    void OnApplicationQuit()
    {
        Debug.LogError("turn manager quit " + System.DateTime.Now.ToString("hh:mm:ss"));
    }

    /// <summary>
    /// Stores the time the app went to the background as "yyyy-MM-dd HH:mm:ss" under
    /// PREF_LAST_MINIMIZED; resuming writes nothing.
    /// </summary>
    void OnApplicationPause(bool isGamePause)
    {
        if (isGamePause)
        {
            Debug.LogError("saving date in level manager" + System.DateTime.Now.ToString("hh:mm:ss"));
            PlayerPrefs.SetString("PREF_LAST_MINIMIZED", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }

    }

}
