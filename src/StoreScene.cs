/*
 * Builds and runs an in-game shop scene. On start it fills one 28-entry catalog of upgrades,
 * power-ups and coin packs, splits it by type into three arrays, then generates one sprite row per
 * item under the matching tab's content object. Taps route through onItemClick, which uses the
 * row's tag (the item's price image name) to pick a case. Each case either spends COINS_EARNED
 * from PlayerPrefs to unlock or stock an item, or starts a real-money purchase through the Soomla
 * store. Update refreshes the coin and stock labels every frame, and
 * GameManager.Instance.comingFromScene decides which tab opens and which navigation buttons
 * appear.
 */
using UnityEngine;

public class StoreScene : MonoBehaviour {

	/// <summary>
	/// Full catalog in definition order. initializeStoreLogic fills it and copies references into
	/// the three per-type arrays below, so the same StoreItemBO object appears in both.
	/// </summary>
	StoreItemBO[] inAppItems;
	StoreItemBO[] upgradeItems;
	StoreItemBO[] powerUpItems;
    StoreItemBO[] specialItems;
    /// <summary>
    /// Tab panels. The three *TabSelected methods keep exactly one of them active.
    /// </summary>
    public GameObject upGradesTab;
	public GameObject powerUpsTab;
    public GameObject specialsTab;

    /// <summary>
    /// Navigation buttons, hidden in Start depending on which scene the player came from.
    /// </summary>
    [SerializeField]
    GameObject backBtn;
    [SerializeField]
    GameObject homeBtn;

	/// <summary>
	/// Array sizes for the catalog and its per-type split. Each per-type count must equal the
	/// number of catalog entries of that type (20 upgrades, 4 power-ups, 4 specials, 28 in total).
	/// Otherwise the split loop writes past an array end, or leaves null slots that initialUIRows
	/// would dereference.
	/// </summary>
	private const int TOTAL_INAPPS=28;
	private const int TOTAL_UPGRADES=20;
	private const int TOTAL_POWERUPS=4;
    private const int TOTAL_SPECIALS = 4;

	/// <summary>
	/// Name of a scene object whose tk2dSprite supplies the sprite collection shared by every
	/// sprite created in initialUIRows.
	/// </summary>
	private const string STORE_COLLECTION_NAME = "collectionRef";
	GameObject IndexNum;
	GameObject PowerUpObject;
	float firstItemYPosition;
    // Use this for initialization
    void Start()
    {
		// Resets the time scale to normal whatever the previous scene left it at, so time-scaled
		// motion in this scene runs at normal speed.
		Time.timeScale = 1;
		firstItemYPosition = -0.14f;

		 // The catalog must be built first, because initializeStoreUI reads the per-type arrays it
		 // produces.
		 initializeStoreLogic();

		 initializeStoreUI();

        ConsoliAds.Instance.LogScreen("On Store scene");
      

        // An interstitial is shown only while the remove-ads flag still reads as locked.
        if (PlayerPrefsX.GetBool("REMOVEADS_LOCKED"))
        {
            ConsoliAds.Instance.ShowInterstitial(4);
        }

        // Arriving from one of the in-level entry points keeps the back button, which returns to
        // the level screen, and hides home.
        if (GameManager.Instance.comingFromScene == GameManager.SceneName.Upgrade || GameManager.Instance.comingFromScene == GameManager.SceneName.PowerUp || GameManager.Instance.comingFromScene == GameManager.SceneName.Special)
        {
            homeBtn.SetActive(false);
        }
        else if (GameManager.Instance.comingFromScene == GameManager.SceneName.Store || GameManager.Instance.comingFromScene == GameManager.SceneName.Gameplay)
        {
            // Arriving from gameplay or from the store itself records Store as the origin and
            // hides back, so backButton does nothing afterwards. Any other origin leaves both
            // buttons visible.
            GameManager.Instance.comingFromScene = GameManager.SceneName.Store;
            backBtn.SetActive(false);
        }
        
        // Fills the coin and stock labels immediately; Update keeps them current from then on.
        updateCount();

        
    }

	/// <summary>
	/// Creates every catalog entry with its text, image and price sprite names, its item type, the
	/// PlayerPrefs key that tracks it, and whether it is consumable. The price stored here is 0 for
	/// every item; the actual coin cost of each is hard-coded in the matching onItemClick case.
	/// count walks the array in order and ends at 28, so a new entry needs TOTAL_INAPPS and its
	/// per-type constant raised together.
	/// </summary>
	private void initializeStoreLogic(){

		// Every slot gets an empty StoreItemBO before the setters below run on it.
		inAppItems = new StoreItemBO[TOTAL_INAPPS];

		for(int i =0;i<inAppItems.Length;i++){

			inAppItems[i] = new StoreItemBO();
		}

		int count = 0;

		// For non-consumables the preference key is a locked flag: true means the item is still
		// for sale, and initialUIRows makes the row clickable only then.
		inAppItems[count].setitemName("Shampoo_rack_text");
		inAppItems[count].setItemImageName("Shampoo_rack_img");
		inAppItems[count].setpurchasePriceImageName("Shampoo_rack_price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.Upgrade);
		inAppItems[count].setPreferenceKey("SHAMPOORACK_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("Biscuits_rack_text");
		inAppItems[count].setItemImageName("Biscuits_rack_img");
		inAppItems[count].setpurchasePriceImageName("Biscuits_rack_price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.Upgrade);
		inAppItems[count].setPreferenceKey("BISCUITSRACK_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("Detergents_rack_text");
		inAppItems[count].setItemImageName("Detergents_rack_img");
		inAppItems[count].setpurchasePriceImageName("Detergents_rack_price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.Upgrade);
		inAppItems[count].setPreferenceKey("PREF_SHAMPOODETERGENTRACK_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("Spices_rack_text");
		inAppItems[count].setItemImageName("Spices_rack_img");
		inAppItems[count].setpurchasePriceImageName("Spices_rack_price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.Upgrade);
		inAppItems[count].setPreferenceKey("SPICESRACK_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("Drinks_rack_text");
		inAppItems[count].setItemImageName("Drinks_rack_img");
		inAppItems[count].setpurchasePriceImageName("Drinks_rack_price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.Upgrade);
		inAppItems[count].setPreferenceKey("MILKDRINKSRACK_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("CandyShop_rack_text");
		inAppItems[count].setItemImageName("CandyShop_rack_img");
		inAppItems[count].setpurchasePriceImageName("CandyShop_rack_price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.Upgrade);
		inAppItems[count].setPreferenceKey("CANDYSHOPRACK_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("Jam_rack_text");
		inAppItems[count].setItemImageName("Jam_rack_img");
		inAppItems[count].setpurchasePriceImageName("Jam_rack_price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.Upgrade);
		inAppItems[count].setPreferenceKey("BISCUITSJAMSRACK_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("Gums_rack_text");
		inAppItems[count].setItemImageName("Gums_rack_img");
		inAppItems[count].setpurchasePriceImageName("Gums_rack_price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.Upgrade);
		inAppItems[count].setPreferenceKey("GUMSRACK_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("Perfumes_rack_text");
		inAppItems[count].setItemImageName("Perfume_rack_img");
		inAppItems[count].setpurchasePriceImageName("Perfumes_rack_price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.Upgrade);
		inAppItems[count].setPreferenceKey("SHAMPOODETERGENTSPERFUMES_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("Grains_rack_text");
		inAppItems[count].setItemImageName("Grains_rack_img");
		inAppItems[count].setpurchasePriceImageName("Grains_rack_price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.Upgrade);
		inAppItems[count].setPreferenceKey("SPICESGRAINSRACK_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("Juices_rack_text");
		inAppItems[count].setItemImageName("Juice_rack_img");
		inAppItems[count].setpurchasePriceImageName("Juice_rack_price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.Upgrade);
		inAppItems[count].setPreferenceKey("MILKDRINKSJUICESRACK_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("Cereals_rack_text");
		inAppItems[count].setItemImageName("Cereal_rack_img");
		inAppItems[count].setpurchasePriceImageName("Cereals_rack_price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.Upgrade);
		inAppItems[count].setPreferenceKey("BISCUITSJAMSCEREALSRACK_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("Flour_rack_text");
		inAppItems[count].setItemImageName("Flour_rack_img");
		inAppItems[count].setpurchasePriceImageName("Flour_rack_price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.Upgrade);
		inAppItems[count].setPreferenceKey("SPICESGRAINSFLOURRACK_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("GroMart_rack_text");
		inAppItems[count].setItemImageName("GroMart_rack_img");
		inAppItems[count].setpurchasePriceImageName("GroMart_rack_price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.Upgrade);
		inAppItems[count].setPreferenceKey("PREF_GROMARTRACK_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("CandyLove_rack_text");
		inAppItems[count].setItemImageName("CandyLove_rack_img");
		inAppItems[count].setpurchasePriceImageName("CandyLove_rack_price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.Upgrade);
		inAppItems[count].setPreferenceKey("PREF_CANDYLOVERACK_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("HuhuBakery_rack_text");
		inAppItems[count].setItemImageName("HuhuBakery_rack_img");
		inAppItems[count].setpurchasePriceImageName("HuhuBakery_rack_price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.Upgrade);
		inAppItems[count].setPreferenceKey("PREF_HUHUBAKERYRACK_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("Batteries_rack_text");
		inAppItems[count].setItemImageName("Batteries_rack_img");
		inAppItems[count].setpurchasePriceImageName("Batteries_rack_price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.Upgrade);
		inAppItems[count].setPreferenceKey("PREF_GUMSBATTERIESRACK_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("GoGroc_rack_text");
		inAppItems[count].setItemImageName("GoGroc_rack_img");
		inAppItems[count].setpurchasePriceImageName("GoGroc_rack_price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.Upgrade);
		inAppItems[count].setPreferenceKey("PREF_GOGROCRACK_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("LittleAngel_rack_text");
		inAppItems[count].setItemImageName("LittleAngel_rack_img");
		inAppItems[count].setpurchasePriceImageName("LittleAngel_rack_price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.Upgrade);
		inAppItems[count].setPreferenceKey("PREF_LITTLEANGELSRACK_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("BakeFun_rack_text");
		inAppItems[count].setItemImageName("BakeFun_rack_img");
		inAppItems[count].setpurchasePriceImageName("BakeFun_rack_price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.Upgrade);
		inAppItems[count].setPreferenceKey("PREF_BAKEFUNRACK_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		// Entries after this point are power-ups: two one-time unlocks, then two consumables whose
		// preference key holds a stock count instead of a lock flag.
		count++;
		// Power Ups
		inAppItems[count].setitemName("Barcode_Scanner_text");
		inAppItems[count].setItemImageName("Barcode_scanner_img");
		inAppItems[count].setpurchasePriceImageName("BarCode_Price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.PowerUp);
		inAppItems[count].setPreferenceKey("SCANNER_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("CC_Machine_text");
		inAppItems[count].setItemImageName("Credit_Card_Machine_img");
		inAppItems[count].setpurchasePriceImageName("CreditCard_Price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.PowerUp);
		inAppItems[count].setPreferenceKey("CCMACHINE_LOCKED");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(false);
		
		count++;
		inAppItems[count].setitemName("AutoServe_text");
		inAppItems[count].setItemImageName("Auto_serve_img");
		inAppItems[count].setpurchasePriceImageName("AutoServe_Price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.PowerUp);
		inAppItems[count].setPreferenceKey("AUTOSERV_QTY");
		inAppItems[count].setItemPrice(0);
		// Consumable, so the row stays clickable after every purchase; each buy adds one to the
		// quantity key.
		inAppItems[count].setConsumable(true);
		
		count++;
		inAppItems[count].setitemName("Relax_text");
		inAppItems[count].setItemImageName("Relax_img");
		inAppItems[count].setpurchasePriceImageName("Relax_Price");
		inAppItems[count].setItemType(StoreItemBO.ItemType.PowerUp);
		inAppItems[count].setPreferenceKey("RELAX_QTY");
		inAppItems[count].setItemPrice(0);
		inAppItems[count].setConsumable(true);

        // The four coin packs that follow all use the COINS_EARNED key and are consumable, so
        // their rows are always clickable. They differ only in name and price sprite.
        count++;
        // Specials
        inAppItems[count].setitemName("SupaCoins1000");
        inAppItems[count].setItemImageName("SupaCoins_Img");
        inAppItems[count].setpurchasePriceImageName("SupaCoins1000_price");
        inAppItems[count].setItemType(StoreItemBO.ItemType.Special);
        inAppItems[count].setPreferenceKey("COINS_EARNED");
        inAppItems[count].setItemPrice(0);
        inAppItems[count].setConsumable(true);

        count++;
        inAppItems[count].setitemName("SupaCoins10000");
        inAppItems[count].setItemImageName("SupaCoins_Img");
        inAppItems[count].setpurchasePriceImageName("SupaCoins10000_price");
        inAppItems[count].setItemType(StoreItemBO.ItemType.Special);
        inAppItems[count].setPreferenceKey("COINS_EARNED");
        inAppItems[count].setItemPrice(0);
        inAppItems[count].setConsumable(true);

        count++;
        inAppItems[count].setitemName("SupaCoins25000");
        inAppItems[count].setItemImageName("SupaCoins_Img");
        inAppItems[count].setpurchasePriceImageName("SupaCoins25000_price");
        inAppItems[count].setItemType(StoreItemBO.ItemType.Special);
        inAppItems[count].setPreferenceKey("COINS_EARNED");
        inAppItems[count].setItemPrice(0);
        inAppItems[count].setConsumable(true);

        count++;
        inAppItems[count].setitemName("SupaCoins50000");
        inAppItems[count].setItemImageName("SupaCoins_Img");
        inAppItems[count].setpurchasePriceImageName("SupaCoins50000_price");
        inAppItems[count].setItemType(StoreItemBO.ItemType.Special);
        inAppItems[count].setPreferenceKey("COINS_EARNED");
        inAppItems[count].setItemPrice(0);
        inAppItems[count].setConsumable(true);

        // count now equals 28, the catalog length.
        count++;

        

        // Separate write cursors, one for each per-type array.
        int powerUpCount = 0, upgradeCount = 0, specialCount = 0;

		powerUpItems = new StoreItemBO[TOTAL_POWERUPS];
        specialItems = new StoreItemBO[TOTAL_SPECIALS];
		upgradeItems = new StoreItemBO[TOTAL_UPGRADES];

		// The split keeps catalog order within each type, which fixes the row order and the Star_n
		// numbering on screen. For example, the first power-up is catalog index 20 and lands at
		// powerUpItems[0].
		for(int i=0;i<inAppItems.Length;i++ ){
			if(inAppItems[i].getItemType()==StoreItemBO.ItemType.PowerUp){
				Debug.Log("iteration value"+i);
				powerUpItems[powerUpCount] = inAppItems[i];
				powerUpCount++;
			}


			else if(inAppItems[i].getItemType()==StoreItemBO.ItemType.Upgrade){
				upgradeItems[upgradeCount] = inAppItems[i];
				upgradeCount++;
			}

            else if (inAppItems[i].getItemType() == StoreItemBO.ItemType.Special){
                Debug.Log("iteration value of special"+i);
                specialItems[specialCount] = inAppItems[i];
                specialCount++;
            }
		}
	}

	/// <summary>
	/// Rows for all three tabs are generated before any tab is switched off. This matters because
	/// initialUIRows locates each tab's content parent with GameObject.Find, which does not return
	/// inactive objects. The opening tab follows the origin scene: Special opens specials, PowerUp
	/// opens power-ups, and every other origin, Upgrade included, opens upgrades.
	/// </summary>
	private void initializeStoreUI(){

		initialUIRows(powerUpItems,StoreItemBO.ItemType.PowerUp);

        initialUIRows(specialItems, StoreItemBO.ItemType.Special);

		initialUIRows(upgradeItems,StoreItemBO.ItemType.Upgrade);

        if (GameManager.Instance.comingFromScene == GameManager.SceneName.Special)
        {
            specialsTabSelected();
        }
        else if (GameManager.Instance.comingFromScene == GameManager.SceneName.PowerUp)
        {
            powerupTabSelected();
        }
        else
        {
            upgradeTabSelected();
        }



	}
	
	/// <summary>
	/// Builds one row per item under the content object for type, stacking rows downward one unit
	/// apart from y = 0.53 (0.53, -0.47, -1.47, ...). Each row is an empty container holding a
	/// numbered star, a background that alternates between two colours, the price sprite, and,
	/// under the background, the item image and name. Rows whose item can still be bought get a
	/// collider and a tk2dUIItem wired to the click and press handlers; the rest show a greyed
	/// price.
	/// </summary>
	private void initialUIRows(StoreItemBO[] items,StoreItemBO.ItemType type){

		tk2dSprite sprite;

		// Reset on every call, so each tab's list starts at the same height.
		float rowY = .53f;

		for(int j=0;j<items.Length;j++){


			Debug.Log("initial Ui Rows");

			GameObject MainRow = new GameObject("transparentRow");
			
			GameObject starImg = new GameObject("Star_"+(j+1));
			sprite = starImg.AddComponent<tk2dSprite>();
			// Every sprite copies its collection from the collectionRef object; if that object or
			// its tk2dSprite is absent, this line throws.
			sprite.GetComponent<tk2dSprite>().Collection= GameObject.Find(STORE_COLLECTION_NAME).GetComponent<tk2dSprite>().Collection;
			// Star sprites are looked up by position (Star_1 for the first row, and so on), so the
			// collection needs one star sprite per row index used.
			sprite.GetComponent<tk2dSprite>().SetSprite( "Star_"+(j+1) );
			starImg.transform.parent = MainRow.transform;
			sprite.transform.localScale = new Vector3(1f,1f,1f);
			sprite.transform.localPosition = new Vector3(-2.88274f, -0.2265661f, 0);
			sprite.SortingOrder = 4;

			GameObject itemBgImg = new GameObject("itemBGImg");
			sprite = itemBgImg.AddComponent<tk2dSprite>();
			sprite.GetComponent<tk2dSprite>().Collection= GameObject.Find(STORE_COLLECTION_NAME).GetComponent<tk2dSprite>().Collection;
			// Even indices get the olive background and odd indices the green one.
			if(j%2==0)
			{
				sprite.GetComponent<tk2dSprite>().SetSprite( "ItemBG_Olive" );
			}
			else{
				sprite.GetComponent<tk2dSprite>().SetSprite( "ItemBG_Green" );
			}
			itemBgImg.transform.parent = MainRow.transform;
			sprite.transform.localScale = new Vector3(1f,1f,1f);
			sprite.transform.localPosition = new Vector3(-0.8327692f, -0.1739666f, 0);
			sprite.SortingOrder = 4;

			GameObject itemImage = new GameObject("ItemImg_"+(j+1));
			sprite = itemImage.AddComponent<tk2dSprite>();
			sprite.GetComponent<tk2dSprite>().Collection= GameObject.Find(STORE_COLLECTION_NAME).GetComponent<tk2dSprite>().Collection;
			sprite.GetComponent<tk2dSprite>().SetSprite( items[j].getItemImageName() );
			// Image and name are parented to the background, not to MainRow, so they leave
			// MainRow's child indices unchanged. Sorting order 5 draws them above the order-4
			// background.
			itemImage.transform.parent = itemBgImg.transform;
			sprite.transform.localScale = new Vector3(1f,1f,1f);
			sprite.transform.localPosition = new Vector3(-1.000254f, -0.02409935f, 0);
			sprite.SortingOrder = 5;

			GameObject itemName = new GameObject("ItemName_"+(j+1));
			sprite = itemName.AddComponent<tk2dSprite>();
			sprite.GetComponent<tk2dSprite>().Collection= GameObject.Find(STORE_COLLECTION_NAME).GetComponent<tk2dSprite>().Collection;
			sprite.GetComponent<tk2dSprite>().SetSprite( items[j].getitemName() );
			itemName.transform.parent = itemBgImg.transform;
			sprite.transform.localScale = new Vector3(1f,1f,1f);
			sprite.transform.localPosition = new Vector3(0.301f, 0.01f, 0);
			sprite.SortingOrder = 5;

			GameObject purchaseMarker = new GameObject("ItemPrice_"+(j+1));
			sprite = purchaseMarker.AddComponent<tk2dSprite>();
			sprite.GetComponent<tk2dSprite>().Collection= GameObject.Find(STORE_COLLECTION_NAME).GetComponent<tk2dSprite>().Collection;
			sprite.GetComponent<tk2dSprite>().SetSprite( items[j].getpurchasePriceImageName() );
			// Third direct child of MainRow, after the star and the background. onItemClick relies
			// on that index when it calls GetChild(2) to grey the price after a purchase, so
			// adding another direct child earlier would break it.
			purchaseMarker.transform.parent = MainRow.transform;
			sprite.transform.localScale = new Vector3(1f,1f,1f);
			sprite.transform.localPosition = new Vector3(2.411595f, -0.1465642f, 0);
			sprite.SortingOrder = 4;

            // A row is clickable when the item is consumable or its locked flag is still true. For
            // example, once the scanner is bought, SCANNER_LOCKED is false, so its row gets no
            // collider, ignores taps and shows a greyed price.
            if (items[j].isConsumable() || (!items[j].isConsumable() && PlayerPrefsX.GetBool(items[j].getPreferenceKey())))
            {
                MainRow.AddComponent<BoxCollider>();
			// The 2 by 0.5 box centred at x 2.42 sits over the price sprite at x 2.41, so only the
			// price area reacts to taps, not the whole row.
			MainRow.GetComponent<BoxCollider>().size = new Vector2(2f,0.5f);

			MainRow.GetComponent<BoxCollider>().center = new Vector2(2.42f,0);
			tk2dUIItem item = MainRow.AddComponent<tk2dUIItem>();

			item.sendMessageTarget = this.gameObject;

			// The price image name becomes the GameObject tag, and that tag is the value
			// onItemClick switches on. Each case label there must therefore equal a catalog price
			// image name exactly.
			item.tag = items[j].getpurchasePriceImageName();

			item.OnClickUIItem += onItemClick;
			item.OnDownUIItem += onDown;
			item.OnUpUIItem += onUp;
            }
            else
            {
                // sprite still refers to the price sprite, the last one assigned, so only the
                // price is dimmed for owned items.
                sprite.GetComponent<tk2dSprite>().color = new Color(77f / 255f, 77f / 255f, 77f / 255f, 255f);
            }



			// The row is parented first and then placed by world position; the line after the
			// branches then zeroes only its local z.
			if(type == StoreItemBO.ItemType.PowerUp)
			{
				MainRow.transform.parent = GameObject.Find("Content_Powerups").transform;
				MainRow.transform.position = new Vector3(0f, rowY, 0f);
				rowY--;
			}

			else if(type == StoreItemBO.ItemType.Upgrade)
			{
				MainRow.transform.parent = GameObject.Find("Content_Upgrade").transform;
				MainRow.transform.position = new Vector3(0f, rowY, 0f);
				rowY--;

                // Upgrades named in the current level's update list that are still locked get a
                // ButtonEffect component on their background. A null list skips this check
                // entirely.
                if (GameManager.Instance.currentLevelUpdates != null)
                {
                    for (int i = 0; i < GameManager.Instance.currentLevelUpdates.Length; i++)
                    {
                        if (GameManager.Instance.currentLevelUpdates[i] == items[j].getPreferenceKey() && PlayerPrefsX.GetBool(items[j].getPreferenceKey()) == true)
                        {
                            itemBgImg.AddComponent<ButtonEffect>();
                        }
                    }
                }
			}

            else if (type == StoreItemBO.ItemType.Special)
            {
                MainRow.transform.parent = GameObject.Find("Content_Specials").transform;
                MainRow.transform.position = new Vector3(0f, rowY, 0f);
                rowY--;
            }

			// Keeps the x and y from the world placement above, but forces local z to 0 relative
			// to the content parent.
			MainRow.transform.localPosition = new Vector3(MainRow.transform.localPosition.x, MainRow.transform.localPosition.y, 0f);

		}

	}

	/// <summary>
	/// Handles a tap on a purchasable row, choosing the case by the row's tag. Coin-priced unlocks
	/// run only while their locked flag is true and need COINS_EARNED at least equal to the price.
	/// They then clear the flag, subtract the price and, for racks, set a *_CURRENT_UPDATE tier. A
	/// shortfall opens the insufficient-coins dialog and changes nothing. A tap on an already
	/// unlocked item does nothing except the analytics log.
	/// </summary>
	public void onItemClick(tk2dUIItem item){
        bool purchaseSuccess = false;

        // Label sent to the analytics log at the end; it stays empty for an unmatched tag.
        string CollectedViaScreen = string.Empty;

        switch (item.tag)
        {
            case "BarCode_Price":
                CollectedViaScreen = "Scanner purchase btn pressed";
				if(PlayerPrefsX.GetBool("SCANNER_LOCKED")){
	                // Example: with 3500 coins the scanner unlocks and 500 coins remain; with 2999
	                // coins nothing is spent.
	                if (PlayerPrefs.GetInt("COINS_EARNED") >= 3000)
	                {

	                    PlayerPrefsX.SetBool("SCANNER_LOCKED", false);
	                    PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 3000);
	                    showPurchaseSuccessDialog();
	                    purchaseSuccess = true;
	                }
	                else
	                {
	                    //show insufficient coins dialog
	                    showNotEnoughCoinsDialog();
	                }
            	}
			break;

            case "CreditCard_Price":
                CollectedViaScreen = "CCMachine purchase btn pressed";
				if(PlayerPrefsX.GetBool("CCMACHINE_LOCKED")){
	                if (PlayerPrefs.GetInt("COINS_EARNED") >= 5000)
	                {
	                    PlayerPrefsX.SetBool("CCMACHINE_LOCKED",false);
	                    PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 5000);
	                    showPurchaseSuccessDialog();
	                    purchaseSuccess = true;
	                }
	                else
	                {
	                    //show insufficient coins dialog
	                    showNotEnoughCoinsDialog();
	                }
					}
			break;

			 case "AutoServe_Price":
                 CollectedViaScreen = "Autoserve purchase btn pressed";
                // No lock check, because auto-serve is consumable. Example: AUTOSERV_QTY 2 with
                // 1200 coins becomes 3 with 200 coins. A missing key reads as 0 through
                // PlayerPrefs.GetInt, so the first purchase stores 1. purchaseSuccess stays false,
                // so the row remains tappable.
                if (PlayerPrefs.GetInt("COINS_EARNED") >= 1000)
                {
                    PlayerPrefs.SetInt("AUTOSERV_QTY", PlayerPrefs.GetInt("AUTOSERV_QTY") + 1);
                    PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 1000);
                    showPurchaseSuccessDialog();
                }
                else
                {
                    //show insufficient coins dialog
                    showNotEnoughCoinsDialog();
                }
			break;

			 case "Relax_Price":
                 CollectedViaScreen = "Relax purchase btn pressed";
				// Same consumable pattern as auto-serve, at 500 coins per relax.
				if (PlayerPrefs.GetInt("COINS_EARNED") >= 500)
                {					
					PlayerPrefs.SetInt("RELAX_QTY", PlayerPrefs.GetInt("RELAX_QTY") + 1);
					PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 500);
					showPurchaseSuccessDialog();
				}
				else
				{
					//show insufficient coins dialog
					showNotEnoughCoinsDialog();
				}
			break;

			 case "Shampoo_rack_price":
                 CollectedViaScreen = "Shampoo rack purchase btn pressed";
					if(PlayerPrefsX.GetBool("SHAMPOORACK_LOCKED")){
					if (PlayerPrefs.GetInt("COINS_EARNED") >= 1000)
					{
						PlayerPrefsX.SetBool("SHAMPOORACK_LOCKED",false);
						PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 1000);
						// Several racks write the same *_CURRENT_UPDATE key with rising values:
						// shampoo sets SHAMPOORACK_CURRENT_UPDATE to 1, detergents to 2 and
						// perfumes to 3. The value is assigned directly, so the tier of the last
						// rack bought is the one stored.
						PlayerPrefs.SetInt("SHAMPOORACK_CURRENT_UPDATE",1);
						showPurchaseSuccessDialog();
                        purchaseSuccess = true;
					}
					else
					{
						//show insufficient coins dialog
						showNotEnoughCoinsDialog();
					}
				}
			break;

			 case "Biscuits_rack_price":
                 CollectedViaScreen = "Biscuits rack purchase btn pressed";
					if(PlayerPrefsX.GetBool("BISCUITSRACK_LOCKED")){
					if (PlayerPrefs.GetInt("COINS_EARNED") >= 1500)
					{
						PlayerPrefsX.SetBool("BISCUITSRACK_LOCKED",false);
						PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 1500);
						PlayerPrefs.SetInt("BISCUITSRACK_CURRENT_UPDATE",1);
						showPurchaseSuccessDialog();
                        purchaseSuccess = true;
					}
					else
					{
						//show insufficient coins dialog
						showNotEnoughCoinsDialog();
					}
				}
			break;


			 case "Detergents_rack_price":
                 CollectedViaScreen = "Detergents rack purchase btn pressed";			
					// Detergents checks and clears PREF_SHAMPOODETERGENTRACK_LOCKED, the key its
					// catalog entry uses, and moves the shampoo rack key to tier 2.
					if(PlayerPrefsX.GetBool("PREF_SHAMPOODETERGENTRACK_LOCKED")){
					if (PlayerPrefs.GetInt("COINS_EARNED") >= 2500)
					{
						PlayerPrefsX.SetBool("PREF_SHAMPOODETERGENTRACK_LOCKED",false);
						Debug.Log("Inside unlock shampoo detergent rack");
						PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 2500);
						PlayerPrefs.SetInt("SHAMPOORACK_CURRENT_UPDATE",2);
						showPurchaseSuccessDialog();
                        purchaseSuccess = true;
					}
					else
					{
						//show insufficient coins dialog
						showNotEnoughCoinsDialog();
					}
				}
			break;
			
			 case "Spices_rack_price":
                 CollectedViaScreen = "Spices rack purchase btn pressed";
					if(PlayerPrefsX.GetBool("SPICESRACK_LOCKED")){
					if (PlayerPrefs.GetInt("COINS_EARNED") >= 2000)
					{
						PlayerPrefsX.SetBool("SPICESRACK_LOCKED",false);
						Debug.Log("Inside unlock spices rack");
						PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 2000);
						// Spices, grains and flour share SPICESRACK_CURRENT_UPDATE at tiers 1, 2
						// and 3.
						PlayerPrefs.SetInt("SPICESRACK_CURRENT_UPDATE",1);
						showPurchaseSuccessDialog();
                        purchaseSuccess = true;
					}
					else
					{
						//show insufficient coins dialog
						showNotEnoughCoinsDialog();
					}
				}
			break;

			 case "Drinks_rack_price":
                 CollectedViaScreen = "Drinks rack purchase btn pressed";
					if(PlayerPrefsX.GetBool("MILKDRINKSRACK_LOCKED")){
					if (PlayerPrefs.GetInt("COINS_EARNED") >= 3750)
					{
						PlayerPrefsX.SetBool("MILKDRINKSRACK_LOCKED",false);
						PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 3750);
						// Drinks writes tier 2 of MILKRACK_CURRENT_UPDATE, and juices writes tier
						// 3 of the same key.
						PlayerPrefs.SetInt("MILKRACK_CURRENT_UPDATE",2);
						showPurchaseSuccessDialog();
                        purchaseSuccess = true;
					}
					else
					{
						//show insufficient coins dialog
						showNotEnoughCoinsDialog();
					}
					}
			break;

			 case "CandyShop_rack_price":
                 CollectedViaScreen = "Candy shop rack purchase btn pressed";
                 if (PlayerPrefsX.GetBool("CANDYSHOPRACK_LOCKED"))
					{
					if (PlayerPrefs.GetInt("COINS_EARNED") >= 3750)
					{
						PlayerPrefsX.SetBool("CANDYSHOPRACK_LOCKED",false);
						PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 3750);
						// purchaseSuccess is set before the dialog here, unlike the other cases.
						// The order has no effect, because the flag is read only after the switch.
						purchaseSuccess = true;
						PlayerPrefs.SetInt("CANDYSHOP_CURRENT_UPDATE",1);
						showPurchaseSuccessDialog();
					}
					else
					{
						//show insufficient coins dialog
						showNotEnoughCoinsDialog();
					}
					}
			break;
			 case "Jam_rack_price":
                 CollectedViaScreen = "Jams rack purchase btn pressed";
					if(PlayerPrefsX.GetBool("BISCUITSJAMSRACK_LOCKED")){
				if (PlayerPrefs.GetInt("COINS_EARNED") >= 3000)
				{
					PlayerPrefsX.SetBool("BISCUITSJAMSRACK_LOCKED",false);
					PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 3000);
					// Biscuits, jams and cereals share BISCUITSRACK_CURRENT_UPDATE at tiers 1, 2
					// and 3.
					PlayerPrefs.SetInt("BISCUITSRACK_CURRENT_UPDATE",2);
					showPurchaseSuccessDialog();
                    purchaseSuccess = true;
				}
				else
				{
					//show insufficient coins dialog
					showNotEnoughCoinsDialog();
				}
				}
			break;


			 case "Gums_rack_price":
                 CollectedViaScreen = "Gums rack purchase btn pressed";
				if(PlayerPrefsX.GetBool("GUMSRACK_LOCKED")){
				if (PlayerPrefs.GetInt("COINS_EARNED") >= 1000)
				{
					PlayerPrefsX.SetBool("GUMSRACK_LOCKED",false);
					PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 1000);
					PlayerPrefs.SetInt("GUMSRACK_CURRENT_UPDATE",1);
					showPurchaseSuccessDialog();
                    purchaseSuccess = true;
				}
				else
				{
					//show insufficient coins dialog
					showNotEnoughCoinsDialog();
				}
				}
			break;

			 case "Perfumes_rack_price":
                 CollectedViaScreen = "Perfumes rack purchase btn pressed";
				if(PlayerPrefsX.GetBool("SHAMPOODETERGENTSPERFUMES_LOCKED")){
				if (PlayerPrefs.GetInt("COINS_EARNED") >= 5000)
				{
					PlayerPrefsX.SetBool("SHAMPOODETERGENTSPERFUMES_LOCKED",false);
					PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 5000);
					PlayerPrefs.SetInt("SHAMPOORACK_CURRENT_UPDATE",3);
					showPurchaseSuccessDialog();
                    purchaseSuccess = true;
				}
				else
				{
					//show insufficient coins dialog
					showNotEnoughCoinsDialog();
				}
				}
			break;

			 case "Grains_rack_price":
                 CollectedViaScreen = "Grains rack purchase btn pressed";
				if(PlayerPrefsX.GetBool("SPICESGRAINSRACK_LOCKED")){
				if (PlayerPrefs.GetInt("COINS_EARNED") >= 4000)
				{
					PlayerPrefsX.SetBool("SPICESGRAINSRACK_LOCKED",false);
					PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 4000);
					PlayerPrefs.SetInt("SPICESRACK_CURRENT_UPDATE",2);
					showPurchaseSuccessDialog();
                    purchaseSuccess = true;
				}
				else
				{
					//show insufficient coins dialog
					showNotEnoughCoinsDialog();
				}
				}
			break;

			 case "Juice_rack_price":
                 CollectedViaScreen = "Juice rack purchase btn pressed";
				if(PlayerPrefsX.GetBool("MILKDRINKSJUICESRACK_LOCKED")){
				if (PlayerPrefs.GetInt("COINS_EARNED") >= 6000)
				{
					PlayerPrefsX.SetBool("MILKDRINKSJUICESRACK_LOCKED",false);
					PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 6000);
					PlayerPrefs.SetInt("MILKRACK_CURRENT_UPDATE",3);
					showPurchaseSuccessDialog();
                    purchaseSuccess = true;
				}
				else
				{
					//show insufficient coins dialog
					showNotEnoughCoinsDialog();
				}
				}
			break;

			 case "Cereals_rack_price":
                 CollectedViaScreen = "Cereals rack purchase btn pressed";
				if(PlayerPrefsX.GetBool("BISCUITSJAMSCEREALSRACK_LOCKED")){
				if (PlayerPrefs.GetInt("COINS_EARNED") >= 7500)
				{
					PlayerPrefsX.SetBool("BISCUITSJAMSCEREALSRACK_LOCKED",false);
					PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 7500);
					PlayerPrefs.SetInt("BISCUITSRACK_CURRENT_UPDATE",3);
					showPurchaseSuccessDialog();
                    purchaseSuccess = true;
				}
				else
				{
					//show insufficient coins dialog
					showNotEnoughCoinsDialog();
				}
				}
			break;

			 case "Flour_rack_price":
                 CollectedViaScreen = "Flour rack purchase btn pressed";
				if(PlayerPrefsX.GetBool("SPICESGRAINSFLOURRACK_LOCKED")){
				if (PlayerPrefs.GetInt("COINS_EARNED") >= 10000)
				{
					PlayerPrefsX.SetBool("SPICESGRAINSFLOURRACK_LOCKED",false);
					PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 10000);
					PlayerPrefs.SetInt("SPICESRACK_CURRENT_UPDATE",3);
					showPurchaseSuccessDialog();
                    purchaseSuccess = true;
				}
				else
				{
					//show insufficient coins dialog
					showNotEnoughCoinsDialog();
				}
				}
			break;

			 case "CandyLove_rack_price":
                 CollectedViaScreen = "CandyLove rack purchase btn pressed";
				if(PlayerPrefsX.GetBool("PREF_CANDYLOVERACK_LOCKED")){
				if (PlayerPrefs.GetInt("COINS_EARNED") >= 7500)
				{
					PlayerPrefsX.SetBool("PREF_CANDYLOVERACK_LOCKED",false);
					PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 7500);
					PlayerPrefs.SetInt("CANDYSHOP_CURRENT_UPDATE",2);
					showPurchaseSuccessDialog();
                    purchaseSuccess = true;
				}
				else
				{
					//show insufficient coins dialog
					showNotEnoughCoinsDialog();
				}
				}
			break;
			 case "GroMart_rack_price":
                 CollectedViaScreen = "GroMart rack purchase btn pressed";
				if(PlayerPrefsX.GetBool("PREF_GROMARTRACK_LOCKED")){
				if (PlayerPrefs.GetInt("COINS_EARNED") >= 5000)
				{
					PlayerPrefsX.SetBool("PREF_GROMARTRACK_LOCKED",false);
					PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 5000);
					// GroMart and GoGroc share GROCERYRACK_CURRENT_UPDATE at tiers 2 and 3.
					PlayerPrefs.SetInt("GROCERYRACK_CURRENT_UPDATE",2);
					showPurchaseSuccessDialog();
                    purchaseSuccess = true;
				}
				else
				{
					//show insufficient coins dialog
					showNotEnoughCoinsDialog();
				}
				}
			break;

			case "HuhuBakery_rack_price":
                CollectedViaScreen = "Huhu Bakery rack purchase btn pressed";
				Debug.Log("Huhu Bakery0");
				if(PlayerPrefsX.GetBool("PREF_HUHUBAKERYRACK_LOCKED")){
				if (PlayerPrefs.GetInt("COINS_EARNED") >= 10000)
				{
					PlayerPrefsX.SetBool("PREF_HUHUBAKERYRACK_LOCKED",false);
					PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 10000);
					// Huhu Bakery and Bake Fun share BAKERYRACK_CURRENT_UPDATE at tiers 2 and 3.
					PlayerPrefs.SetInt("BAKERYRACK_CURRENT_UPDATE",2);
					showPurchaseSuccessDialog();
                    purchaseSuccess = true;
				}
				else
				{
					//show insufficient coins dialog
					showNotEnoughCoinsDialog();
				}
				}
			break;
			 case "Batteries_rack_price":
                CollectedViaScreen = "Batteries rack purchase btn pressed";
				Debug.Log("Batteries");
				if(PlayerPrefsX.GetBool("PREF_GUMSBATTERIESRACK_LOCKED")){
				if (PlayerPrefs.GetInt("COINS_EARNED") >= 5000)
				{
					PlayerPrefsX.SetBool("PREF_GUMSBATTERIESRACK_LOCKED",false);
					PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 5000);
					// Batteries raises the gums rack key to tier 2, after the gums rack's tier 1.
					PlayerPrefs.SetInt("GUMSRACK_CURRENT_UPDATE",2);
					showPurchaseSuccessDialog();
                    purchaseSuccess = true;
				}
				else
				{
					//show insufficient coins dialog
					showNotEnoughCoinsDialog();
				}
				}
			break;

			 case "GoGroc_rack_price":
                 CollectedViaScreen = "GoGroc rack purchase btn pressed";
				Debug.Log("GoGroc");
				if(PlayerPrefsX.GetBool("PREF_GOGROCRACK_LOCKED")){
				if (PlayerPrefs.GetInt("COINS_EARNED") >= 15000)
				{
					PlayerPrefsX.SetBool("PREF_GOGROCRACK_LOCKED",false);
					PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 15000);
					PlayerPrefs.SetInt("GROCERYRACK_CURRENT_UPDATE",3);
					showPurchaseSuccessDialog();
                    purchaseSuccess = true;
				}
				else
				{
					//show insufficient coins dialog
					showNotEnoughCoinsDialog();
				}
				}
			break;

			 case "LittleAngel_rack_price":
                 CollectedViaScreen = "Little angels rack purchase btn pressed";
				Debug.Log("Little angels");
				if(PlayerPrefsX.GetBool("PREF_LITTLEANGELSRACK_LOCKED")){
				if (PlayerPrefs.GetInt("COINS_EARNED") >= 12500)
				{
					PlayerPrefsX.SetBool("PREF_LITTLEANGELSRACK_LOCKED",false);
					PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 12500);
					// Little Angels is tier 3 of CANDYSHOP_CURRENT_UPDATE, after candy shop (1)
					// and candy love (2).
					PlayerPrefs.SetInt("CANDYSHOP_CURRENT_UPDATE",3);
					showPurchaseSuccessDialog();
                    purchaseSuccess = true;
				}
				else
				{
					//show insufficient coins dialog
					showNotEnoughCoinsDialog();
				}
				}
			break;

			 case "BakeFun_rack_price":
                 CollectedViaScreen = "Bakefun rack purchase btn pressed";
				Debug.Log("Bake fun");
				if(PlayerPrefsX.GetBool("PREF_BAKEFUNRACK_LOCKED")){
				if (PlayerPrefs.GetInt("COINS_EARNED") >= 25000)
				{
					PlayerPrefsX.SetBool("PREF_BAKEFUNRACK_LOCKED",false);
					PlayerPrefs.SetInt("COINS_EARNED", PlayerPrefs.GetInt("COINS_EARNED") - 25000);
					PlayerPrefs.SetInt("BAKERYRACK_CURRENT_UPDATE",3);
					showPurchaseSuccessDialog();
                    purchaseSuccess = true;
				}
				else
				{
					//show insufficient coins dialog
					showNotEnoughCoinsDialog();
				}

				}

			break;

            case "SupaCoins1000_price":
                CollectedViaScreen = "SupaCoins 1000 purchase btn pressed";
                // Coin packs are bought with real money through Soomla's StoreInventory, using
                // goods indices 1 to 4; index 0 is the remove-ads item. No coins are credited and
                // no dialog is shown here, and purchaseSuccess stays false, so the row stays
                // enabled.
                Soomla.Store.StoreInventory.BuyItem(Soomla.SoomlaCore.goods[1].ItemId);
            
            break;

            case "SupaCoins10000_price":

                CollectedViaScreen = "SupaCoins 10000 purchase btn pressed";
                Soomla.Store.StoreInventory.BuyItem(Soomla.SoomlaCore.goods[2].ItemId);
            
            break;

            case "SupaCoins25000_price":

                CollectedViaScreen = "SupaCoins 25000 purchase btn pressed";
                Soomla.Store.StoreInventory.BuyItem(Soomla.SoomlaCore.goods[3].ItemId);
            
            break;

            case "SupaCoins50000_price":
                CollectedViaScreen = "SupaCoins 50000 purchase btn pressed";
                Soomla.Store.StoreInventory.BuyItem(Soomla.SoomlaCore.goods[4].ItemId);
            
            break;
        }

        // Greys the price sprite (child 2, see initialUIRows) and disables the collider, so the
        // owned item can't be tapped again this session. On the next load, initialUIRows reaches
        // the same state from the cleared locked flag.
        if (purchaseSuccess)
        {
            item.gameObject.transform.GetChild(2).gameObject.GetComponent<tk2dSprite>().color = new Color(77f / 255f, 77f / 255f, 77f / 255f, 255f);

            item.gameObject.GetComponent<BoxCollider>().enabled = false;
        }

        // Logs the case label for every tap, whether or not anything was bought.
        ConsoliAds.Instance.LogScreen(CollectedViaScreen);

	}

	/// <summary>
	/// Release tween over 0.1 seconds to x 0.83, y 1.
	/// </summary>
	public void onUp(tk2dUIItem item){
		
		iTween.ScaleTo(item.gameObject,iTween.Hash("x",0.83f,"y",1f,"time",0.1f,"easeType",iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Press tween that shrinks the row to 0.9 on both axes over 0.1 seconds.
	/// </summary>
	public void onDown(tk2dUIItem item){
		
		iTween.ScaleTo(item.gameObject,iTween.Hash("x",0.9f,"y",0.9f,"time",0.1f,"easeType",iTween.EaseType.linear));
	}

    /// <summary>
    /// Refreshes the labels every frame, so balances changed by purchases here or anywhere else
    /// show at once.
    /// </summary>
    void Update()
    {
        updateCount();
    }

	/// <summary>
	/// Each tab method activates one panel and deactivates the other two.
	/// </summary>
	private void upgradeTabSelected(){
        Debug.Log("Inside upgrade");
        upGradesTab.SetActive(true);
        powerUpsTab.SetActive(false);
        specialsTab.SetActive(false);
	}

	private void powerupTabSelected(){
		upGradesTab.SetActive(false);
		powerUpsTab.SetActive(true);
        specialsTab.SetActive(false);
	}

    private void specialsTabSelected()
    {
        upGradesTab.SetActive(false);
        powerUpsTab.SetActive(false);
        specialsTab.SetActive(true);
    }

    /// <summary>
    /// Acts only when the store was opened from Upgrade, PowerUp or Special: it records Store as
    /// the origin and loads the level screen. From any other origin it does nothing; Start hides
    /// the back button for the Store and Gameplay origins.
    /// </summary>
    public void backButton()
    {
        if (GameManager.Instance.comingFromScene == GameManager.SceneName.Upgrade || GameManager.Instance.comingFromScene == GameManager.SceneName.PowerUp || GameManager.Instance.comingFromScene == GameManager.SceneName.Special)
        {
            GameManager.Instance.comingFromScene = GameManager.SceneName.Store;
            Application.LoadLevel((int)SceneIndex.LEVEL_SCREEN);
        }
    }
	
    /// <summary>
    /// Goes to the level screen without changing comingFromScene.
    /// </summary>
    private void homeBtnPressed()
    {
        Application.LoadLevel((int)SceneIndex.LEVEL_SCREEN);
    }
    

	/// <summary>
	/// Needs scene objects with exactly these names and components. Plays the sound, then opens the
	/// insufficient-coins dialog.
	/// </summary>
	void showNotEnoughCoinsDialog(){
        GameObject.Find("gameplay_item_popin-out2").GetComponent<AudioSource>().Play();
		GameObject.Find("GameDialog").GetComponent<DialogScript>().showDialog(DialogScript.DialogType.InsufficientCoinsDialog);
	}

    /// <summary>
    /// Same lookups as the insufficient-coins dialog, but with the purchase sound and the success
    /// dialog.
    /// </summary>
    void showPurchaseSuccessDialog()
    {
        GameObject.Find("gameplay_purchase_bonus (1)").GetComponent<AudioSource>().Play();
        GameObject.Find("GameDialog").GetComponent<DialogScript>().showDialog(DialogScript.DialogType.PurchaseSuccessDialog);
    }
    
    /// <summary>
    /// Opens the rating page whose URL ConsoliAds supplies.
    /// </summary>
    public void rateUsBtn()
    {
        Application.OpenURL(ConsoliAds.Instance.RateUsURL());
    }

    /// <summary>
    /// Starts the real-money remove-ads purchase, Soomla goods index 0. Start reads
    /// REMOVEADS_LOCKED to decide whether to show interstitials.
    /// </summary>
    public void removeAdsButtonPressed()
    {
        ConsoliAds.Instance.LogScreen("Remove Ads Button Clicked");
        Debug.Log("Remove Ads button pressed");
        Soomla.Store.StoreInventory.BuyItem(Soomla.SoomlaCore.goods[0].ItemId);
    }

    /// <summary>
    /// Logs the click, then opens an external store page with Application.OpenURL.
    /// </summary>
    public void moreGamesButtonPressed()
    {
        ConsoliAds.Instance.LogScreen("More Fun Button Clicked");

        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Developer+Games");
    }

    /// <summary>
    /// Sets MainMenu as the origin before loading the level screen, then logs the click.
    /// </summary>
    private void continueBtnPressed()
    {
            GameManager.Instance.comingFromScene = GameManager.SceneName.MainMenu;
            Application.LoadLevel((int)SceneIndex.LEVEL_SCREEN);

            ConsoliAds.Instance.LogScreen("Play Button Clicked");
    }

    /// <summary>
    /// Only opens the confirmation dialog; nothing is reset here.
    /// </summary>
    void restartGameBtnPressed()
    {
        GameObject.Find("GameDialog").GetComponent<DialogScript>().showDialog(DialogScript.DialogType.RestartGameDialog);
    }

    /// <summary>
    /// Requires a LockInApps component on this same GameObject; its resetAllValues runs before the
    /// level screen is reloaded.
    /// </summary>
    public void resetAllPreferences()
    {
        gameObject.GetComponent<LockInApps>().resetAllValues();
        
		Application.LoadLevel((int)SceneIndex.LEVEL_SCREEN);
    }

    /// <summary>
    /// Copies coins, relax stock and auto-serve stock from PlayerPrefs into three TextMesh labels
    /// found by name; the auto-serve count goes to the object named helpDeskCount. Missing keys
    /// show as 0.
    /// </summary>
    private void updateCount()
    {
        GameObject.Find("CoinsCount").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("COINS_EARNED").ToString();
        GameObject.Find("RelaxCount").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("RELAX_QTY").ToString();
        GameObject.Find("helpDeskCount").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("AUTOSERV_QTY").ToString();
    }
}
