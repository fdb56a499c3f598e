/*
 * Starts a level: Start hides the banner ad, runs game-logic and UI setup, generates customers,
 * starts the day dialog and sends the first customer in. createItemsForRack fills one rack with
 * fresh, default item objects.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using CaptureAndSaveLib;


public partial class LevelManagerScript : MonoBehaviour
{

    #region Constants
    private const int TOTAL_ITEMS = 92;
    private const int TOTAL_RACKS = 23;
    private const int ITEMS_PER_RACK = 12;
    private const int TOTAL_LEVELS = 40;
    #endregion

    #region Global variables

    //to track
    int currentLevel = 0;
    int currentCustomer = 0;
    int currentItem = 0;

    //Business objects
    LevelBO[] levels;
    CustomerBO[] customers;
    RackBO[] racks;
    ItemBO[] items;

    //flags
    bool customerArrivedNextItemCreated = false;
    bool autoServDialogShown = false;
    bool newItemUnlockDialogShown = false;
    bool isPowerUpDialogShown = false;
    bool IsCustomerGoneAngry = false;

    //gameobjects
    List<GameObject> objCustomer;
    GameObject orderItem;
    GameObject scanner;
    CalculatorScript calculator;
    GameObject ccMachine;
    GameObject ccMachineImg;
    GameObject paymentBtn;
    GameObject directionHand;
    GameObject moreCoinsBtn;
    GameObject pauseBtn;
    GameObject moreAutoServBtn;
    GameObject moreRelaxBtn;
    GameObject cashierDrawer;
    GameObject handAssistanceBtn;
    bool isOrderItemOnTable = false;
    GameObject userDemand;
    public GameObject coinsCountText;
    public GameObject autoServText;
    public GameObject dayNumImg;
    GameObject relaxCountText;
    GameObject cashierBillSlip;
    int coinsEarnedInLevel = 0;
    int bonus = 0;
    GameObject assistanceBG;

    //Tutorial
    bool isTutorial = false;

    bool isStartCalled = false;

    bool isLevelCompleted = false;

    bool isLevelUpdated = false;

    int localCoinCounter;
    #endregion

    // Use this for initialization
    void Start()
    {
        // Cleared at the start so no order item counts as on the table when the level begins.
        isOrderItemOnTable = false;
        isStartCalled = true;
        ConsoliAds.Instance.HideBanner();
        initializeGameLogic();
        initializeUI();
        generateCustomers();

        //Here the first customer comes
        StartCoroutine(showDayDialog());
        moveCustomer();
    }

    //initializes items in rack
    void createItemsForRack(int rackNum, int items)
    {
        // The items parameter hides the items field here; racks must already be allocated and
        // rackNum in range. Any array already on that rack is replaced, so a call with items = 12
        // leaves exactly 12 new ItemBO objects.
        racks[rackNum].items = new ItemBO[items];
        for (int i = 0; i < items; i++)
        {
            racks[rackNum].items[i] = new ItemBO();
        }
    }
}
