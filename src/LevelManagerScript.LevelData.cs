/*
 * Builds the static catalogue a round of the shop game reads, and resets the per-round state
 * before doing so. It fills 92 priced item entries, then 23 racks that each copy a chosen subset
 * of those items by index, then 40 levels that each copy a chosen set of racks by index and add a
 * customer count and an items-per-customer figure. Data moves strictly one way, items into racks
 * into levels, so the three blocks must keep this order. Racks and levels are addressed only by
 * hard-coded array positions, never looked up by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CaptureAndSaveLib;

public partial class LevelManagerScript : MonoBehaviour
{

    /// <summary>
    /// Allocates items, racks and levels afresh on every call, so it must run before anything reads
    /// them; a second call replaces all three arrays and again resets lives, coins and bonus. The
    /// writes below reach item index 91, rack index 22 and level index 39, so TOTAL_ITEMS,
    /// TOTAL_RACKS and TOTAL_LEVELS must be at least 92, 23 and 40. A smaller constant makes the
    /// first out-of-range write throw IndexOutOfRangeException and leaves the tables half built.
    /// </summary>
    private void initializeGameLogic()
    {
        // PlayerPrefs.GetInt returns 0 when the key has never been stored, so a fresh install
        // starts with currentLevel 0. Nothing later in this method reads currentLevel. The full
        // table of all 40 levels is built regardless of which level is current.
        currentLevel = PlayerPrefs.GetInt("CURRENT_LEVEL");
        // Lives are set to exactly one on the shared GameManager singleton each time this runs,
        // rather than carried over from a previous round. GameManager.Instance has to exist
        // already when this method is called, because the assignment goes straight through it.
        GameManager.Instance.lives = 1;
        // Coins and bonus restart at zero so that totals from the previous level do not carry into
        // this one.
        coinsEarnedInLevel = 0;
        bonus = 0;

        //Making sure the game is in play mode
        Time.timeScale = 1;

        //Values to be changed for displaying in Your Shelf
        items = new ItemBO[TOTAL_ITEMS];
        // Every slot receives its own new ItemBO before any field is written. The field
        // assignments below index straight into items, so they always land on an object created
        // here.
        for (int i = 0; i < TOTAL_ITEMS; i++)
            items[i] = new ItemBO();

        //Adding every item to the Items array - Prices defined here
        int j = 0;
        // j is a running cursor. Each entry writes three fields at items[j] and then moves on with
        // j++ inside its fourth assignment, so the order of the blocks alone fixes each item's
        // index. Racks below refer to items only by those indices; for example, items[0] is
        // Shampoos_1 and items[32] is Detergents_1. Inserting, removing or reordering a block
        // therefore shifts every later index and changes what each rack holds without any error.
        items[j].itemName = "Shampoos_1";
        // itemPrice is a float. Every price in this table is a whole number except Drinks_3 at
        // 1.9, which a float stores only approximately. Sums or comparisons involving it should
        // not expect exact decimal results.
        items[j].itemPrice = 5f;
        // itemImage holds the same string as itemName in every entry of the table. They are
        // separate fields, though, so renaming one leaves the other unchanged.
        items[j].itemImage = "Shampoos_1";
        // parentRackForImg only ever takes one of eight strings: Shampoo, Biscuits, Milk, Spices,
        // Grocery, Bakery, CandyShop and Gum. These are not the same strings as the rackName
        // values set further down. Shampoo here stands against Shampoos there, and Gum here
        // against Gums.
        items[j++].parentRackForImg = "Shampoo";

        items[j].itemName = "Shampoos_2";
        items[j].itemPrice = 15f;
        items[j].itemImage = "Shampoos_2";
        items[j++].parentRackForImg = "Shampoo";

        items[j].itemName = "Shampoos_3";
        items[j].itemPrice = 15f;
        items[j].itemImage = "Shampoos_3";
        items[j++].parentRackForImg = "Shampoo";

        items[j].itemName = "Shampoos_4";
        items[j].itemPrice = 15f;
        items[j].itemImage = "Shampoos_4";
        items[j++].parentRackForImg = "Shampoo";

        // Indices 4 to 7. This group alone makes rack 1, and it reappears as the first four slots
        // of racks 9 and 13.
        items[j].itemName = "Biscuits_1";
        items[j].itemPrice = 1f;
        items[j].itemImage = "Biscuits_1";
        items[j++].parentRackForImg = "Biscuits";

        items[j].itemName = "Biscuits_2";
        items[j].itemPrice = 1f;
        items[j].itemImage = "Biscuits_2";
        items[j++].parentRackForImg = "Biscuits";

        items[j].itemName = "Biscuits_3";
        items[j].itemPrice = 2f;
        items[j].itemImage = "Biscuits_3";
        items[j++].parentRackForImg = "Biscuits";

        items[j].itemName = "Biscuits_4";
        items[j].itemPrice = 2f;
        items[j].itemImage = "Biscuits_4";
        items[j++].parentRackForImg = "Biscuits";

        // Indices 8 to 11, the base of the milk family. Racks 2, 10 and 14 all start with these
        // four.
        items[j].itemName = "Milk_1";
        items[j].itemPrice = 3f;
        items[j].itemImage = "Milk_1";
        items[j++].parentRackForImg = "Milk";

        items[j].itemName = "Milk_2";
        items[j].itemPrice = 5f;
        items[j].itemImage = "Milk_2";
        items[j++].parentRackForImg = "Milk";

        items[j].itemName = "Milk_3";
        items[j].itemPrice = 5f;
        items[j].itemImage = "Milk_3";
        items[j++].parentRackForImg = "Milk";

        items[j].itemName = "Milk_4";
        items[j].itemPrice = 5f;
        items[j].itemImage = "Milk_4";
        items[j++].parentRackForImg = "Milk";

        // Indices 12 to 15. They form rack 3 and lead racks 11 and 15.
        items[j].itemName = "Spices_1";
        items[j].itemPrice = 3f;
        items[j].itemImage = "Spices_1";
        items[j++].parentRackForImg = "Spices";

        items[j].itemName = "Spices_2";
        items[j].itemPrice = 3f;
        items[j].itemImage = "Spices_2";
        items[j++].parentRackForImg = "Spices";

        items[j].itemName = "Spices_3";
        items[j].itemPrice = 2f;
        items[j].itemImage = "Spices_3";
        items[j++].parentRackForImg = "Spices";

        items[j].itemName = "Spices_4";
        items[j].itemPrice = 4f;
        items[j].itemImage = "Spices_4";
        items[j++].parentRackForImg = "Spices";

        // Indices 16 to 19. They form rack 4 and lead racks 16 and 20.
        items[j].itemName = "Grocery_1";
        items[j].itemPrice = 4f;
        items[j].itemImage = "Grocery_1";
        items[j++].parentRackForImg = "Grocery";

        items[j].itemName = "Grocery_2";
        items[j].itemPrice = 3f;
        items[j].itemImage = "Grocery_2";
        items[j++].parentRackForImg = "Grocery";

        items[j].itemName = "Grocery_3";
        items[j].itemPrice = 2f;
        items[j].itemImage = "Grocery_3";
        items[j++].parentRackForImg = "Grocery";

        items[j].itemName = "Grocery_4";
        items[j].itemPrice = 3f;
        items[j].itemImage = "Grocery_4";
        items[j++].parentRackForImg = "Grocery";

        // Indices 20 to 23. They form rack 5 and lead racks 18 and 22.
        items[j].itemName = "Bakery_1";
        items[j].itemPrice = 4f;
        items[j].itemImage = "Bakery_1";
        items[j++].parentRackForImg = "Bakery";

        items[j].itemName = "Bakery_2";
        items[j].itemPrice = 5f;
        items[j].itemImage = "Bakery_2";
        items[j++].parentRackForImg = "Bakery";

        items[j].itemName = "Bakery_3";
        items[j].itemPrice = 10f;
        items[j].itemImage = "Bakery_3";
        items[j++].parentRackForImg = "Bakery";

        items[j].itemName = "Bakery_4";
        items[j].itemPrice = 6f;
        items[j].itemImage = "Bakery_4";
        items[j++].parentRackForImg = "Bakery";

        // Indices 24 to 27. They form rack 6 and lead racks 17 and 21.
        items[j].itemName = "CandyShop_1";
        items[j].itemPrice = 4f;
        items[j].itemImage = "CandyShop_1";
        items[j++].parentRackForImg = "CandyShop";

        items[j].itemName = "CandyShop_2";
        items[j].itemPrice = 6f;
        items[j].itemImage = "CandyShop_2";
        items[j++].parentRackForImg = "CandyShop";

        items[j].itemName = "CandyShop_3";
        items[j].itemPrice = 6f;
        items[j].itemImage = "CandyShop_3";
        items[j++].parentRackForImg = "CandyShop";

        items[j].itemName = "CandyShop_4";
        items[j].itemPrice = 6f;
        items[j].itemImage = "CandyShop_4";
        items[j++].parentRackForImg = "CandyShop";

        // Indices 28 to 31, the last of the eight base groups. They form rack 7 and lead rack 19.
        // No 12-slot rack is built on this group.
        items[j].itemName = "Gum_1";
        items[j].itemPrice = 1f;
        items[j].itemImage = "Gum_1";
        items[j++].parentRackForImg = "Gum";

        items[j].itemName = "Gum_2";
        items[j].itemPrice = 2f;
        items[j].itemImage = "Gum_2";
        items[j++].parentRackForImg = "Gum";

        items[j].itemName = "Gum_3";
        items[j].itemPrice = 2f;
        items[j].itemImage = "Gum_3";
        items[j++].parentRackForImg = "Gum";

        items[j].itemName = "Gum_4";
        items[j].itemPrice = 2f;
        items[j].itemImage = "Gum_4";
        items[j++].parentRackForImg = "Gum";

        // Indices 32 to 35. From this group on, parentRackForImg names one of the eight base
        // categories instead of the group's own name: Detergents, and later Perfumes, are filed
        // under Shampoo. Racks 8 and 12 hold these four.
        items[j].itemName = "Detergents_1";
        items[j].itemPrice = 7f;
        items[j].itemImage = "Detergents_1";
        items[j++].parentRackForImg = "Shampoo";

        items[j].itemName = "Detergents_2";
        items[j].itemPrice = 11f;
        items[j].itemImage = "Detergents_2";
        items[j++].parentRackForImg = "Shampoo";

        items[j].itemName = "Detergents_3";
        items[j].itemPrice = 11f;
        items[j].itemImage = "Detergents_3";
        items[j++].parentRackForImg = "Shampoo";

        items[j].itemName = "Detergents_4";
        items[j].itemPrice = 11f;
        items[j].itemImage = "Detergents_4";
        items[j++].parentRackForImg = "Shampoo";

        // Indices 36 to 39, filed under Biscuits. They sit in slots 4 to 7 of racks 9 and 13.
        items[j].itemName = "Jams_1";
        items[j].itemPrice = 7f;
        items[j].itemImage = "Jams_1";
        items[j++].parentRackForImg = "Biscuits";

        items[j].itemName = "Jams_2";
        items[j].itemPrice = 10f;
        items[j].itemImage = "Jams_2";
        items[j++].parentRackForImg = "Biscuits";

        items[j].itemName = "Jams_3";
        items[j].itemPrice = 10f;
        items[j].itemImage = "Jams_3";
        items[j++].parentRackForImg = "Biscuits";

        items[j].itemName = "Jams_4";
        items[j].itemPrice = 10f;
        items[j].itemImage = "Jams_4";
        items[j++].parentRackForImg = "Biscuits";

        // Indices 40 to 43, filed under Milk. They sit in slots 4 to 7 of racks 10 and 14.
        items[j].itemName = "Drinks_1";
        items[j].itemPrice = 1f;
        items[j].itemImage = "Drinks_1";
        items[j++].parentRackForImg = "Milk";

        items[j].itemName = "Drinks_2";
        items[j].itemPrice = 2f;
        items[j].itemImage = "Drinks_2";
        items[j++].parentRackForImg = "Milk";

        items[j].itemName = "Drinks_3";
        items[j].itemPrice = 1.9f;
        items[j].itemImage = "Drinks_3";
        items[j++].parentRackForImg = "Milk";

        items[j].itemName = "Drinks_4";
        items[j].itemPrice = 2f;
        items[j].itemImage = "Drinks_4";
        items[j++].parentRackForImg = "Milk";

        // Indices 44 to 47, filed under Spices. They sit in slots 4 to 7 of racks 11 and 15.
        items[j].itemName = "Grains_1";
        items[j].itemPrice = 3f;
        items[j].itemImage = "Grains_1";
        items[j++].parentRackForImg = "Spices";

        items[j].itemName = "Grains_2";
        items[j].itemPrice = 4f;
        items[j].itemImage = "Grains_2";
        items[j++].parentRackForImg = "Spices";

        items[j].itemName = "Grains_3";
        items[j].itemPrice = 4f;
        items[j].itemImage = "Grains_3";
        items[j++].parentRackForImg = "Spices";

        items[j].itemName = "Grains_4";
        items[j].itemPrice = 4f;
        items[j].itemImage = "Grains_4";
        items[j++].parentRackForImg = "Spices";

        // Indices 48 to 51, the third group filed under Shampoo. They appear only in rack 12, as
        // its last four slots.
        items[j].itemName = "Perfumes_1";
        items[j].itemPrice = 15f;
        items[j].itemImage = "Perfumes_1";
        items[j++].parentRackForImg = "Shampoo";

        items[j].itemName = "Perfumes_2";
        items[j].itemPrice = 23f;
        items[j].itemImage = "Perfumes_2";
        items[j++].parentRackForImg = "Shampoo";

        items[j].itemName = "Perfumes_3";
        items[j].itemPrice = 23f;
        items[j].itemImage = "Perfumes_3";
        items[j++].parentRackForImg = "Shampoo";

        items[j].itemName = "Perfumes_4";
        items[j].itemPrice = 23f;
        items[j].itemImage = "Perfumes_4";
        items[j++].parentRackForImg = "Shampoo";

        // Indices 52 to 55, filed under Biscuits. They appear only in rack 13.
        items[j].itemName = "Cereals_1";
        items[j].itemPrice = 5f;
        items[j].itemImage = "Cereals_1";
        items[j++].parentRackForImg = "Biscuits";

        items[j].itemName = "Cereals_2";
        items[j].itemPrice = 7f;
        items[j].itemImage = "Cereals_2";
        items[j++].parentRackForImg = "Biscuits";

        items[j].itemName = "Cereals_3";
        items[j].itemPrice = 7f;
        items[j].itemImage = "Cereals_3";
        items[j++].parentRackForImg = "Biscuits";

        items[j].itemName = "Cereals_4";
        items[j].itemPrice = 7f;
        items[j].itemImage = "Cereals_4";
        items[j++].parentRackForImg = "Biscuits";

        // Indices 56 to 59, filed under Milk. They appear only in rack 14.
        items[j].itemName = "Juices_1";
        items[j].itemPrice = 5f;
        items[j].itemImage = "Juices_1";
        items[j++].parentRackForImg = "Milk";

        items[j].itemName = "Juices_2";
        items[j].itemPrice = 6f;
        items[j].itemImage = "Juices_2";
        items[j++].parentRackForImg = "Milk";

        items[j].itemName = "Juices_3";
        items[j].itemPrice = 6f;
        items[j].itemImage = "Juices_3";
        items[j++].parentRackForImg = "Milk";

        items[j].itemName = "Juices_4";
        items[j].itemPrice = 6f;
        items[j].itemImage = "Juices_4";
        items[j++].parentRackForImg = "Milk";

        // Indices 60 to 63, filed under Spices. They appear only in rack 15.
        items[j].itemName = "Flour_1";
        items[j].itemPrice = 9f;
        items[j].itemImage = "Flour_1";
        items[j++].parentRackForImg = "Spices";

        items[j].itemName = "Flour_2";
        items[j].itemPrice = 13f;
        items[j].itemImage = "Flour_2";
        items[j++].parentRackForImg = "Spices";

        items[j].itemName = "Flour_3";
        items[j].itemPrice = 13f;
        items[j].itemImage = "Flour_3";
        items[j++].parentRackForImg = "Spices";

        items[j].itemName = "Flour_4";
        items[j].itemPrice = 13f;
        items[j].itemImage = "Flour_4";
        items[j++].parentRackForImg = "Spices";

        // Indices 64 to 67, filed under Grocery. They fill slots 4 to 7 of racks 16 and 20. All
        // four share the price 10.
        items[j].itemName = "GroMart_1";
        items[j].itemPrice = 10f;
        items[j].itemImage = "GroMart_1";
        items[j++].parentRackForImg = "Grocery";

        items[j].itemName = "GroMart_2";
        items[j].itemPrice = 10f;
        items[j].itemImage = "GroMart_2";
        items[j++].parentRackForImg = "Grocery";

        items[j].itemName = "GroMart_3";
        items[j].itemPrice = 10f;
        items[j].itemImage = "GroMart_3";
        items[j++].parentRackForImg = "Grocery";

        items[j].itemName = "GroMart_4";
        items[j].itemPrice = 10f;
        items[j].itemImage = "GroMart_4";
        items[j++].parentRackForImg = "Grocery";

        // Indices 68 to 71, filed under CandyShop. They fill slots 4 to 7 of racks 17 and 21.
        items[j].itemName = "CandyLove_1";
        items[j].itemPrice = 3f;
        items[j].itemImage = "CandyLove_1";
        items[j++].parentRackForImg = "CandyShop";

        items[j].itemName = "CandyLove_2";
        items[j].itemPrice = 3f;
        items[j].itemImage = "CandyLove_2";
        items[j++].parentRackForImg = "CandyShop";

        items[j].itemName = "CandyLove_3";
        items[j].itemPrice = 3f;
        items[j].itemImage = "CandyLove_3";
        items[j++].parentRackForImg = "CandyShop";

        items[j].itemName = "CandyLove_4";
        items[j].itemPrice = 3f;
        items[j].itemImage = "CandyLove_4";
        items[j++].parentRackForImg = "CandyShop";

        // Indices 72 to 75, filed under Bakery. They fill slots 4 to 7 of racks 18 and 22.
        items[j].itemName = "HuhuBakery_1";
        items[j].itemPrice = 10f;
        items[j].itemImage = "HuhuBakery_1";
        items[j++].parentRackForImg = "Bakery";

        items[j].itemName = "HuhuBakery_2";
        items[j].itemPrice = 10f;
        items[j].itemImage = "HuhuBakery_2";
        items[j++].parentRackForImg = "Bakery";

        items[j].itemName = "HuhuBakery_3";
        items[j].itemPrice = 10f;
        items[j].itemImage = "HuhuBakery_3";
        items[j++].parentRackForImg = "Bakery";

        items[j].itemName = "HuhuBakery_4";
        items[j].itemPrice = 10f;
        items[j].itemImage = "HuhuBakery_4";
        items[j++].parentRackForImg = "Bakery";

        // Indices 76 to 79, filed under Gum. They appear only in rack 19.
        items[j].itemName = "Batteries_1";
        items[j].itemPrice = 1f;
        items[j].itemImage = "Batteries_1";
        items[j++].parentRackForImg = "Gum";

        items[j].itemName = "Batteries_2";
        items[j].itemPrice = 1f;
        items[j].itemImage = "Batteries_2";
        items[j++].parentRackForImg = "Gum";

        items[j].itemName = "Batteries_3";
        items[j].itemPrice = 2f;
        items[j].itemImage = "Batteries_3";
        items[j++].parentRackForImg = "Gum";

        items[j].itemName = "Batteries_4";
        items[j].itemPrice = 1f;
        items[j].itemImage = "Batteries_4";
        items[j++].parentRackForImg = "Gum";

        // Indices 80 to 83, filed under Grocery. They appear only in rack 20, as its last four
        // slots.
        items[j].itemName = "GoGroc_1";
        items[j].itemPrice = 2f;
        items[j].itemImage = "GoGroc_1";
        items[j++].parentRackForImg = "Grocery";

        items[j].itemName = "GoGroc_2";
        items[j].itemPrice = 2f;
        items[j].itemImage = "GoGroc_2";
        items[j++].parentRackForImg = "Grocery";

        items[j].itemName = "GoGroc_3";
        items[j].itemPrice = 3f;
        items[j].itemImage = "GoGroc_3";
        items[j++].parentRackForImg = "Grocery";

        items[j].itemName = "GoGroc_4";
        items[j].itemPrice = 3f;
        items[j].itemImage = "GoGroc_4";
        items[j++].parentRackForImg = "Grocery";

        // Indices 84 to 87, filed under CandyShop. They appear only in rack 21.
        items[j].itemName = "LittleAngels_1";
        items[j].itemPrice = 1f;
        items[j].itemImage = "LittleAngels_1";
        items[j++].parentRackForImg = "CandyShop";

        items[j].itemName = "LittleAngels_2";
        items[j].itemPrice = 1f;
        items[j].itemImage = "LittleAngels_2";
        items[j++].parentRackForImg = "CandyShop";

        items[j].itemName = "LittleAngels_3";
        items[j].itemPrice = 2f;
        items[j].itemImage = "LittleAngels_3";
        items[j++].parentRackForImg = "CandyShop";

        items[j].itemName = "LittleAngels_4";
        items[j].itemPrice = 2f;
        items[j].itemImage = "LittleAngels_4";
        items[j++].parentRackForImg = "CandyShop";

        // Indices 88 to 91, filed under Bakery. They appear only in rack 22.
        items[j].itemName = "BakeFun_1";
        items[j].itemPrice = 6f;
        items[j].itemImage = "BakeFun_1";
        items[j++].parentRackForImg = "Bakery";

        items[j].itemName = "BakeFun_2";
        items[j].itemPrice = 6f;
        items[j].itemImage = "BakeFun_2";
        items[j++].parentRackForImg = "Bakery";

        items[j].itemName = "BakeFun_3";
        items[j].itemPrice = 7f;
        items[j].itemImage = "BakeFun_3";
        items[j++].parentRackForImg = "Bakery";

        // This is the last entry. After its j++, j equals 92, which is the number of item entries
        // written and the minimum TOTAL_ITEMS can be.
        items[j].itemName = "BakeFun_4";
        items[j].itemPrice = 7f;
        items[j].itemImage = "BakeFun_4";
        items[j++].parentRackForImg = "Bakery";

        //Racks initialization
        racks = new RackBO[TOTAL_RACKS];
        // Each rack object is created before its name and contents are set, the same pattern used
        // for items. Only rack indices 0 to 22 are filled below.
        for (int i = 0; i < TOTAL_RACKS; i++)
            racks[i] = new RackBO();

        //Racks - Mapping the items
        int currentItem = 0;

        //Shampoos Racks
        racks[0].rackName            = "Shampoos";
        // The second argument to createItemsForRack equals the number of item writes that follow
        // it for that rack: 4 here, and 8 or 12 for the wider racks. currentItem walks those slots
        // from 0, so the count passed and the number of assignments in a block have to change
        // together.
        createItemsForRack(0,        4);

        // Racks 0 to 7 each hold one plain group of four in table order, so rack r takes items 4r
        // to 4r+3. Rack 0 therefore gets items[0] through items[3], and rack 7 gets items[28]
        // through items[31].
        racks[0].items[currentItem++] = items[0];
        racks[0].items[currentItem++] = items[1];
        racks[0].items[currentItem++] = items[2];
        racks[0].items[currentItem++] = items[3];

        //Biscuits Racks
        currentItem                                             = 0;
        // currentItem is set back to 0 before each rack, so every rack is filled from slot 0.
        // Leaving out a reset would start the next rack at slot 4 and run past a 4-slot rack.
        racks[1].rackName           = "Biscuits";
        createItemsForRack(1,       4);

        racks[1].items[currentItem++] = items[4];
        racks[1].items[currentItem++] = items[5];
        racks[1].items[currentItem++] = items[6];
        racks[1].items[currentItem++] = items[7];

        //Milk Racks
        currentItem                                         = 0;
        racks[2].rackName           = "Milk";
        createItemsForRack(2,       4);

        racks[2].items[currentItem++] = items[8];
        racks[2].items[currentItem++] = items[9];
        racks[2].items[currentItem++] = items[10];
        racks[2].items[currentItem++] = items[11];

        //Spices Racks
        currentItem                                             = 0;
        racks[3].rackName             = "Spices";
        createItemsForRack(3,         4);

        racks[3].items[currentItem++] = items[12];
        racks[3].items[currentItem++] = items[13];
        racks[3].items[currentItem++] = items[14];
        racks[3].items[currentItem++] = items[15];

        //Grocery Racks
        currentItem                                             = 0;
        racks[4].rackName            = "Grocery";
        createItemsForRack(4,        4);

        racks[4].items[currentItem++] = items[16];
        racks[4].items[currentItem++] = items[17];
        racks[4].items[currentItem++] = items[18];
        racks[4].items[currentItem++] = items[19];

        //Bakery Racks
        currentItem                                             = 0;
        racks[5].rackName             = "Bakery";
        createItemsForRack(5,         4);

        racks[5].items[currentItem++] = items[20];
        racks[5].items[currentItem++] = items[21];
        racks[5].items[currentItem++] = items[22];
        racks[5].items[currentItem++] = items[23];

        //CandyShop Racks
        currentItem                                             = 0;
        racks[6].rackName          = "CandyShop";
        createItemsForRack(6,      4);

        racks[6].items[currentItem++] = items[24];
        racks[6].items[currentItem++] = items[25];
        racks[6].items[currentItem++] = items[26];
        racks[6].items[currentItem++] = items[27];

        //Gum Racks
        currentItem                                             = 0;
        // This rack is named Gums in the plural, while the items it holds carry parentRackForImg
        // Gum.
        racks[7].rackName                = "Gums";
        createItemsForRack(7,            4);

        racks[7].items[currentItem++]    = items[28];
        racks[7].items[currentItem++]    = items[29];
        racks[7].items[currentItem++]    = items[30];
        racks[7].items[currentItem++]    = items[31];

        //ShampooDetergents Racks
        currentItem                                             = 0;
        // Racks 8 to 11 widen a base rack to 8 slots. Each repeats its base rack's four items and
        // then adds the matching second group. Rack 8 is items 0 to 3, as in rack 0, followed by
        // 32 to 35.
        racks[8].rackName  = "ShampoosDetergents";
        createItemsForRack(8,  8);

        // The same items entries are referenced again here after rack 0 used them. An item
        // therefore belongs to several racks at once, and the base group always comes before the
        // added group.
        racks[8].items[currentItem++] = items[0];  
        racks[8].items[currentItem++] = items[1];  
        racks[8].items[currentItem++] = items[2];  
        racks[8].items[currentItem++] = items[3];  
        racks[8].items[currentItem++] = items[32]; 
        racks[8].items[currentItem++] = items[33]; 
        racks[8].items[currentItem++] = items[34]; 
        racks[8].items[currentItem++] = items[35]; 

        //BiscuitJams Racks
        currentItem                                         = 0;
        // Rack 9 holds items 4 to 7 followed by 36 to 39.
        racks[9].rackName    = "BiscuitsJams";
        createItemsForRack(9, 8);

        racks[9].items[currentItem++] = items[4];   
        racks[9].items[currentItem++] = items[5];   
        racks[9].items[currentItem++] = items[6];   
        racks[9].items[currentItem++] = items[7];   
        racks[9].items[currentItem++] = items[36];  
        racks[9].items[currentItem++] = items[37];  
        racks[9].items[currentItem++] = items[38];  
        racks[9].items[currentItem++] = items[39];  

        //MilkDrink Racks
        currentItem                                             = 0;
        // Rack 10 holds items 8 to 11 followed by 40 to 43.
        racks[10].rackName         = "MilkDrinks";
        createItemsForRack(10,     8);

        racks[10].items[currentItem++] = items[8];     
        racks[10].items[currentItem++] = items[9];     
        racks[10].items[currentItem++] = items[10];    
        racks[10].items[currentItem++] = items[11];    
        racks[10].items[currentItem++] = items[40];    
        racks[10].items[currentItem++] = items[41];    
        racks[10].items[currentItem++] = items[42];    
        racks[10].items[currentItem++] = items[43];    

        //SpicesGrains Racks
        currentItem                                                 = 0;
        // Rack 11 holds items 12 to 15 followed by 44 to 47.
        racks[11].rackName           = "SpicesGrains";
        createItemsForRack(11,       8);

        racks[11].items[currentItem++] = items[12];      
        racks[11].items[currentItem++] = items[13];      
        racks[11].items[currentItem++] = items[14];      
        racks[11].items[currentItem++] = items[15];      
        racks[11].items[currentItem++] = items[44];      
        racks[11].items[currentItem++] = items[45];      
        racks[11].items[currentItem++] = items[46];      
        racks[11].items[currentItem++] = items[47];      

        //ShampooDetergents Perfumes Racks
        currentItem                                                         = 0;
        // Racks 12 to 15 extend racks 8 to 11 by a third group to 12 slots. Rack 12 takes rack 8's
        // eight entries in the same order and then items 48 to 51.
        racks[12].rackName      = "ShampoosDetergentsPerfumes";
        createItemsForRack(12,  12);

        racks[12].items[currentItem++] = items[0];      
        racks[12].items[currentItem++] = items[1];      
        racks[12].items[currentItem++] = items[2];      
        racks[12].items[currentItem++] = items[3];      
        racks[12].items[currentItem++] = items[32];     
        racks[12].items[currentItem++] = items[33];     
        racks[12].items[currentItem++] = items[34];     
        racks[12].items[currentItem++] = items[35];     
        racks[12].items[currentItem++] = items[48];     
        racks[12].items[currentItem++] = items[49];     
        racks[12].items[currentItem++] = items[50];     
        racks[12].items[currentItem++] = items[51];     

        //BiscuitsJamsCereals Racks
        currentItem                                                 = 0;
        // Rack 13 holds items 4 to 7, then 36 to 39, then 52 to 55.
        racks[13].rackName    = "BiscuitsJamsCereals";
        createItemsForRack(13, 12);

        racks[13].items[currentItem++] = items[4];        
        racks[13].items[currentItem++] = items[5];        
        racks[13].items[currentItem++] = items[6];        
        racks[13].items[currentItem++] = items[7];        
        racks[13].items[currentItem++] = items[36];       
        racks[13].items[currentItem++] = items[37];       
        racks[13].items[currentItem++] = items[38];       
        racks[13].items[currentItem++] = items[39];       
        racks[13].items[currentItem++] = items[52];       
        racks[13].items[currentItem++] = items[53];       
        racks[13].items[currentItem++] = items[54];       
        racks[13].items[currentItem++] = items[55];       

        //MilkDrinksJuices Racks
        currentItem                                             = 0;
        // Rack 14 holds items 8 to 11, then 40 to 43, then 56 to 59.
        racks[14].rackName   = "MilkDrinksJuices";
        createItemsForRack(14, 12);

        racks[14].items[currentItem++] = items[8];       
        racks[14].items[currentItem++] = items[9];       
        racks[14].items[currentItem++] = items[10];      
        racks[14].items[currentItem++] = items[11];      
        racks[14].items[currentItem++] = items[40];      
        racks[14].items[currentItem++] = items[41];      
        racks[14].items[currentItem++] = items[42];      
        racks[14].items[currentItem++] = items[43];      
        racks[14].items[currentItem++] = items[56];      
        racks[14].items[currentItem++] = items[57];      
        racks[14].items[currentItem++] = items[58];      
        racks[14].items[currentItem++] = items[59];      

        //SpicesGrainsFlour Racks
        currentItem = 0;
        // Rack 15 holds items 12 to 15, then 44 to 47, then 60 to 63.
        racks[15].rackName  = "SpicesGrainsFlour";
        createItemsForRack(15, 12);

        racks[15].items[currentItem++] = items[12];      
        racks[15].items[currentItem++] = items[13];      
        racks[15].items[currentItem++] = items[14];      
        racks[15].items[currentItem++] = items[15];      
        racks[15].items[currentItem++] = items[44];      
        racks[15].items[currentItem++] = items[45];      
        racks[15].items[currentItem++] = items[46];      
        racks[15].items[currentItem++] = items[47];      
        racks[15].items[currentItem++] = items[60];      
        racks[15].items[currentItem++] = items[61];      
        racks[15].items[currentItem++] = items[62];      
        racks[15].items[currentItem++] = items[63];      

        //GroMart Racks
        currentItem                                             = 0;
        // Racks 16 to 19 again pair a base rack with a second group to make 8 slots, but the added
        // groups come from indices 64 upward. Rack 16 is items 16 to 19 followed by 64 to 67.
        racks[16].rackName    = "GroMart";
        createItemsForRack(16, 8);

        racks[16].items[currentItem++] = items[16];       
        racks[16].items[currentItem++] = items[17];       
        racks[16].items[currentItem++] = items[18];       
        racks[16].items[currentItem++] = items[19];       
        racks[16].items[currentItem++] = items[64];       
        racks[16].items[currentItem++] = items[65];       
        racks[16].items[currentItem++] = items[66];       
        racks[16].items[currentItem++] = items[67];       

        //CandyLove Racks
        currentItem                                             = 0;
        // Rack 17 holds items 24 to 27 followed by 68 to 71.
        racks[17].rackName = "CandyLove";
        createItemsForRack(17, 8);

        racks[17].items[currentItem++] = items[24];       
        racks[17].items[currentItem++] = items[25];       
        racks[17].items[currentItem++] = items[26];       
        racks[17].items[currentItem++] = items[27];       
        racks[17].items[currentItem++] = items[68];       
        racks[17].items[currentItem++] = items[69];       
        racks[17].items[currentItem++] = items[70];       
        racks[17].items[currentItem++] = items[71];       

        //HuhuBakery Racks
        currentItem                                             = 0;
        // Rack 18 holds items 20 to 23 followed by 72 to 75.
        racks[18].rackName  = "HuhuBakery";
        createItemsForRack(18,  8);

        racks[18].items[currentItem++] = items[20];     
        racks[18].items[currentItem++] = items[21];     
        racks[18].items[currentItem++] = items[22];     
        racks[18].items[currentItem++] = items[23];     
        racks[18].items[currentItem++] = items[72];     
        racks[18].items[currentItem++] = items[73];     
        racks[18].items[currentItem++] = items[74];     
        racks[18].items[currentItem++] = items[75];     

        //GumsBatteries Racks
        currentItem                                         = 0;
        // Rack 19 holds items 28 to 31 followed by 76 to 79. It is the widest rack in the gum
        // family.
        racks[19].rackName = "GumsBatteries";
        createItemsForRack(19, 8);

        racks[19].items[currentItem++] = items[28];    
        racks[19].items[currentItem++] = items[29];    
        racks[19].items[currentItem++] = items[30];    
        racks[19].items[currentItem++] = items[31];    
        racks[19].items[currentItem++] = items[76];    
        racks[19].items[currentItem++] = items[77];    
        racks[19].items[currentItem++] = items[78];    
        racks[19].items[currentItem++] = items[79];    

        //GoGroc
        currentItem                                             = 0;
        // Racks 20 to 22 extend racks 16 to 18 with one more group to 12 slots. Rack 20 repeats
        // rack 16's eight entries and then adds items 80 to 83.
        racks[20].rackName     = "GoGroc";
        createItemsForRack(20, 12);

        racks[20].items[currentItem++] = items[16];       
        racks[20].items[currentItem++] = items[17];       
        racks[20].items[currentItem++] = items[18];       
        racks[20].items[currentItem++] = items[19];       
        racks[20].items[currentItem++] = items[64];       
        racks[20].items[currentItem++] = items[65];       
        racks[20].items[currentItem++] = items[66];       
        racks[20].items[currentItem++] = items[67];       
        racks[20].items[currentItem++] = items[80];       
        racks[20].items[currentItem++] = items[81];       
        racks[20].items[currentItem++] = items[82];       
        racks[20].items[currentItem++] = items[83];       

        //LittleAngels Racks
        currentItem                                                 = 0;
        // Rack 21 holds items 24 to 27, then 68 to 71, then 84 to 87.
        racks[21].rackName  = "LittleAngels";
        createItemsForRack(21, 12);

        racks[21].items[currentItem++] = items[24];    
        racks[21].items[currentItem++] = items[25];    
        racks[21].items[currentItem++] = items[26];    
        racks[21].items[currentItem++] = items[27];    
        racks[21].items[currentItem++] = items[68];    
        racks[21].items[currentItem++] = items[69];    
        racks[21].items[currentItem++] = items[70]; 
        racks[21].items[currentItem++] = items[71]; 
        racks[21].items[currentItem++] = items[84];       
        racks[21].items[currentItem++] = items[85];       
        racks[21].items[currentItem++] = items[86];       
        racks[21].items[currentItem++] = items[87];       

        //BakeFun Item Racks
        racks[22].rackName = "BakeFun";
        // Rack 22 holds items 20 to 23, then 72 to 75, then 88 to 91.
        createItemsForRack(22, 12);

        // This block writes its slots by literal index 0 to 11 instead of through currentItem, so
        // it works no matter what currentItem holds. currentItem is still 12 from rack 21 at this
        // point, and it is reset to 0 before the level blocks use it.
        racks[22].items[0] = items[20];    
        racks[22].items[1] = items[21];    
        racks[22].items[2] = items[22];    
        racks[22].items[3] = items[23];    
        racks[22].items[4] = items[72];    
        racks[22].items[5] = items[73];    
        racks[22].items[6] = items[74];    
        racks[22].items[7] = items[75];    
        racks[22].items[8] = items[88];    
        racks[22].items[9] = items[89];    
        racks[22].items[10] = items[90];   
        racks[22].items[11] = items[91];   

        //Levels Initialization
        levels = new LevelBO[TOTAL_LEVELS];

        // levelIndex counts the level blocks from 0, while the comment labels count from 1. Level
        // 2 is stored at levels[1], and the last block, Level 40, is stored at levels[39].
        int levelIndex = 0;
        currentItem = 0;
        // Every level block has the same shape. It creates a new LevelBO and sets a customer count
        // and an items-per-customer figure. It then allocates a racks array sized to exactly the
        // number of rack assignments that follow, filled through currentItem, which is reset to 0
        // at the start of each block.
        levels[levelIndex] = new LevelBO();
        // Level 1 offers racks 2, 4 and 5, which is 3 racks of 4 items each, or 12 distinct items.
        // It has 2 customers with itemsPerCustomer 1, the smallest values in the table.
        levels[levelIndex].totalCustomers = 2;
        levels[levelIndex].itemsPerCustomer = 1;
        // Slot positions keep one category family across all 40 levels. Slot 0 holds milk (rack 2,
        // 10 or 14), slot 1 grocery (4, 16, 20), slot 2 bakery (5, 18, 22), slot 3 shampoo (0, 8,
        // 12), slot 4 biscuit (1, 9, 13), slot 5 spices (3, 11, 15), slot 6 candy (6, 17, 21) and
        // slot 7 gum (7, 19). Later levels swap a rack for a wider one of the same family in the
        // same slot.
        levels[levelIndex].racks = new RackBO[3];

        levels[levelIndex].racks[currentItem++]    = racks[2]; //milk
        levels[levelIndex].racks[currentItem++]    = racks[4]; //grocery
        levels[levelIndex].racks[currentItem++]    = racks[5]; //bakery

        //Level 2
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 2;
        // Level 2 uses the same three racks as Level 1 and raises only itemsPerCustomer, from 1 to
        // 2.
        levels[levelIndex].itemsPerCustomer = 2;
        levels[levelIndex].racks = new RackBO[3];

        levels[levelIndex].racks[currentItem++]    = racks[2]; //milk
        levels[levelIndex].racks[currentItem++]    = racks[4]; //grocery
        levels[levelIndex].racks[currentItem++]    = racks[5]; //bakery

        //Level 3
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 2;
        levels[levelIndex].itemsPerCustomer = 2;
        // Level 3 has four slots. Shampoo rack 0 fills slot 3, which brings the total to 16
        // distinct items.
        levels[levelIndex].racks = new RackBO[4];

        levels[levelIndex].racks[currentItem++]    = racks[2]; //milk
        levels[levelIndex].racks[currentItem++]    = racks[4]; //grocery
        levels[levelIndex].racks[currentItem++]    = racks[5]; //bakery
        levels[levelIndex].racks[currentItem++]    = racks[0]; //shampoo

        //Level 4
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        // Level 4 keeps Level 3's racks and item count and raises totalCustomers to 3.
        levels[levelIndex].totalCustomers = 3;
        levels[levelIndex].itemsPerCustomer = 2;
        levels[levelIndex].racks = new RackBO[4];

        levels[levelIndex].racks[currentItem++]    = racks[2]; //milk
        levels[levelIndex].racks[currentItem++]    = racks[4]; //grocery
        levels[levelIndex].racks[currentItem++]    = racks[5]; //bakery
        levels[levelIndex].racks[currentItem++]    = racks[0]; //shampoo

        //Level 5
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 3;
        levels[levelIndex].itemsPerCustomer = 3;
        // Level 5 adds biscuit rack 1 in slot 4, giving 20 items with itemsPerCustomer 3. Level 6
        // repeats Level 5 in every field.
        levels[levelIndex].racks = new RackBO[5];

        levels[levelIndex].racks[currentItem++]    = racks[2]; //milk
        levels[levelIndex].racks[currentItem++]    = racks[4]; //grocery
        levels[levelIndex].racks[currentItem++]    = racks[5]; //bakery
        levels[levelIndex].racks[currentItem++]    = racks[0]; //shampoo
        levels[levelIndex].racks[currentItem++]    = racks[1]; //biscuit

        //Level 6
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 3;
        levels[levelIndex].itemsPerCustomer = 3;
        levels[levelIndex].racks = new RackBO[5];

        levels[levelIndex].racks[currentItem++]    = racks[2]; //milk
        levels[levelIndex].racks[currentItem++]    = racks[4]; //grocery
        levels[levelIndex].racks[currentItem++]    = racks[5]; //bakery
        levels[levelIndex].racks[currentItem++]    = racks[0]; //shampoo
        levels[levelIndex].racks[currentItem++]    = racks[1]; //biscuit

        //Level 7
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 5;
        levels[levelIndex].itemsPerCustomer = 3;
        // Level 7 is the first with six slots and the first to use an 8-slot rack. Rack 8 takes
        // slot 3 in place of rack 0, and spices rack 3 fills slot 5, giving 4+4+4+8+4+4 = 28 items
        // for 5 customers.
        levels[levelIndex].racks = new RackBO[6];

        levels[levelIndex].racks[currentItem++]    = racks[2]; //milk
        levels[levelIndex].racks[currentItem++]    = racks[4]; //grocery
        levels[levelIndex].racks[currentItem++]    = racks[5]; //bakery
        levels[levelIndex].racks[currentItem++]    = racks[8]; //shampooDetergent
        levels[levelIndex].racks[currentItem++]    = racks[1]; //biscuit
        levels[levelIndex].racks[currentItem++]    = racks[3]; //spices

        //level 8
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 5;
        levels[levelIndex].itemsPerCustomer = 3;
        levels[levelIndex].racks = new RackBO[6];

        levels[levelIndex].racks[currentItem++]    = racks[2]; //milk
        levels[levelIndex].racks[currentItem++]    = racks[4]; //grocery
        levels[levelIndex].racks[currentItem++]    = racks[5]; //bakery
        levels[levelIndex].racks[currentItem++]    = racks[8]; //shampooDetergents
        levels[levelIndex].racks[currentItem++]    = racks[1]; //biscuit
        levels[levelIndex].racks[currentItem++]    = racks[3]; //spice

        //Level 9
        levelIndex++;
        currentItem = 0;
        // Levels 7, 8 and 9 are identical in every field: 5 customers, itemsPerCustomer 3, and
        // racks 2, 4, 5, 8, 1 and 3.
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 5;
        levels[levelIndex].itemsPerCustomer = 3;
        levels[levelIndex].racks = new RackBO[6];

        levels[levelIndex].racks[currentItem++]    = racks[2]; //milk
        levels[levelIndex].racks[currentItem++]    = racks[4]; //grocery
        levels[levelIndex].racks[currentItem++]    = racks[5]; //bakery
        levels[levelIndex].racks[currentItem++]    = racks[8]; //shampooDetergents
        levels[levelIndex].racks[currentItem++]    = racks[1]; //biscuit
        levels[levelIndex].racks[currentItem++]    = racks[3]; //spice

        //Level 10
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 6;
        // Level 10 puts rack 10 in slot 0 in place of rack 2 and opens slot 6 with candy rack 6.
        // That gives 8+4+4+8+4+4+4 = 36 items, with 6 customers and itemsPerCustomer 4. Level 11
        // repeats it exactly.
        levels[levelIndex].itemsPerCustomer = 4;
        levels[levelIndex].racks = new RackBO[7];

        levels[levelIndex].racks[currentItem++]    = racks[10]; //milkDrinks
        levels[levelIndex].racks[currentItem++]    = racks[4]; //grocery
        levels[levelIndex].racks[currentItem++]    = racks[5]; //bakery
        levels[levelIndex].racks[currentItem++]    = racks[8]; //shampooDetergents
        levels[levelIndex].racks[currentItem++]    = racks[1]; //biscuits
        levels[levelIndex].racks[currentItem++]    = racks[3]; //spices
        levels[levelIndex].racks[currentItem++]    = racks[6]; //candyshop

        //Level 11
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 6;
        levels[levelIndex].itemsPerCustomer = 4;
        levels[levelIndex].racks = new RackBO[7];

        levels[levelIndex].racks[currentItem++]    = racks[10];   //milk drink
        levels[levelIndex].racks[currentItem++]    = racks[4];  //grocery
        levels[levelIndex].racks[currentItem++]    = racks[5];
        levels[levelIndex].racks[currentItem++]    = racks[8];  //shampoodetergent
        levels[levelIndex].racks[currentItem++]    = racks[1];
        levels[levelIndex].racks[currentItem++]    = racks[3];
        levels[levelIndex].racks[currentItem++]    = racks[6];

        //Level 12
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        // Level 12 keeps the same seven racks and raises totalCustomers to 7. Level 13 is
        // identical to Level 12.
        levels[levelIndex].totalCustomers = 7;
        levels[levelIndex].itemsPerCustomer = 4;
        levels[levelIndex].racks = new RackBO[7];

        levels[levelIndex].racks[currentItem++]    = racks[10]; //milk drinks
        levels[levelIndex].racks[currentItem++]    = racks[4];  //grocery
        levels[levelIndex].racks[currentItem++]    = racks[5];
        levels[levelIndex].racks[currentItem++]    = racks[8];  //shampoodetergent
        levels[levelIndex].racks[currentItem++]    = racks[1];
        levels[levelIndex].racks[currentItem++]    = racks[3];
        levels[levelIndex].racks[currentItem++]    = racks[6];

        //Level 13
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 7;
        levels[levelIndex].itemsPerCustomer = 4;
        levels[levelIndex].racks = new RackBO[7];

        levels[levelIndex].racks[currentItem++]    = racks[10];
        levels[levelIndex].racks[currentItem++]    = racks[4];
        levels[levelIndex].racks[currentItem++]    = racks[5];
        levels[levelIndex].racks[currentItem++]    = racks[8];
        levels[levelIndex].racks[currentItem++]    = racks[1];
        levels[levelIndex].racks[currentItem++]    = racks[3];
        levels[levelIndex].racks[currentItem++]    = racks[6];

        //Level 14
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 8;
        levels[levelIndex].itemsPerCustomer = 5;
        // From Level 14 on, every racks array has 8 slots. Rack 9 takes slot 4 in place of rack 1,
        // and gum rack 7 fills slot 7, giving 8+4+4+8+8+4+4+4 = 44 items with itemsPerCustomer 5.
        // Level 15 repeats it.
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[10];
        levels[levelIndex].racks[currentItem++]    = racks[4];
        levels[levelIndex].racks[currentItem++]    = racks[5];
        levels[levelIndex].racks[currentItem++]    = racks[8];
        levels[levelIndex].racks[currentItem++]    = racks[9];
        levels[levelIndex].racks[currentItem++]    = racks[3];
        levels[levelIndex].racks[currentItem++]    = racks[6];
        levels[levelIndex].racks[currentItem++]    = racks[7];

        //Level 15
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 8;
        levels[levelIndex].itemsPerCustomer = 5;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[10];
        levels[levelIndex].racks[currentItem++]    = racks[4];
        levels[levelIndex].racks[currentItem++]    = racks[5];
        levels[levelIndex].racks[currentItem++]    = racks[8];
        levels[levelIndex].racks[currentItem++]    = racks[9];
        levels[levelIndex].racks[currentItem++]    = racks[3];
        levels[levelIndex].racks[currentItem++]    = racks[6];
        levels[levelIndex].racks[currentItem++]    = racks[7];

        //Level 16
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        // Level 16 keeps Level 14's racks and raises totalCustomers to 9.
        levels[levelIndex].totalCustomers = 9;
        levels[levelIndex].itemsPerCustomer = 5;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[10];
        levels[levelIndex].racks[currentItem++]    = racks[4];
        levels[levelIndex].racks[currentItem++]    = racks[5];
        levels[levelIndex].racks[currentItem++]    = racks[8];
        levels[levelIndex].racks[currentItem++]    = racks[9];
        levels[levelIndex].racks[currentItem++]    = racks[3];
        levels[levelIndex].racks[currentItem++]    = racks[6];
        levels[levelIndex].racks[currentItem++]    = racks[7];

        //Level 17
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 9;
        levels[levelIndex].itemsPerCustomer = 5;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[10];
        levels[levelIndex].racks[currentItem++]    = racks[4];
        levels[levelIndex].racks[currentItem++]    = racks[5];
        // Level 17 puts rack 12 in slot 3 and rack 11 in slot 5, giving 8+4+4+12+8+8+4+4 = 52
        // items.
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[9];
        levels[levelIndex].racks[currentItem++]    = racks[11];
        levels[levelIndex].racks[currentItem++]    = racks[6];
        levels[levelIndex].racks[currentItem++]    = racks[7];

        //Level 18
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        // From Level 18 on, totalCustomers stays at 10 for every remaining level. Later blocks
        // change only itemsPerCustomer and which racks fill the slots.
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 6;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[10];
        levels[levelIndex].racks[currentItem++]    = racks[4];
        levels[levelIndex].racks[currentItem++]    = racks[5];
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[9];
        levels[levelIndex].racks[currentItem++]    = racks[11];
        levels[levelIndex].racks[currentItem++]    = racks[6];
        levels[levelIndex].racks[currentItem++]    = racks[7];

        //Level 19
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 6;
        levels[levelIndex].racks = new RackBO[8];

        // Rack 14 takes slot 0 in place of rack 10, bringing the total to 56 items.
        levels[levelIndex].racks[currentItem++]    = racks[14];  //milk drinks jucies
        levels[levelIndex].racks[currentItem++]    = racks[4];   //grocery
        levels[levelIndex].racks[currentItem++]    = racks[5];   //bakery
        levels[levelIndex].racks[currentItem++]    = racks[12];  //shampoodetergentsperfumes
        levels[levelIndex].racks[currentItem++]    = racks[9];   //biscuitsjams
        levels[levelIndex].racks[currentItem++]    = racks[11];
        levels[levelIndex].racks[currentItem++]    = racks[6];
        levels[levelIndex].racks[currentItem++]    = racks[7];

        //Level 20
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 7;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];  //milk drinks jucies
        levels[levelIndex].racks[currentItem++]    = racks[4];   //grocery
        levels[levelIndex].racks[currentItem++]    = racks[5];   //bakery
        levels[levelIndex].racks[currentItem++]    = racks[12];  //shampoodetergentsperfumes
        // Level 20 puts rack 13 in slot 4 and rack 15 in slot 5, giving 12+4+4+12+12+12+4+4 = 64
        // items with itemsPerCustomer 7. Levels 21 and 22 repeat Level 20 exactly.
        levels[levelIndex].racks[currentItem++]    = racks[13];  //biscuitsjamsceriels
        levels[levelIndex].racks[currentItem++]    = racks[15];  //spicesgrainsflour
        levels[levelIndex].racks[currentItem++]    = racks[6];   //candyshop
        levels[levelIndex].racks[currentItem++]    = racks[7];   //gums

        //Level 21
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 7;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];  //milk drinks jucies
        levels[levelIndex].racks[currentItem++]    = racks[4];   //grocery
        levels[levelIndex].racks[currentItem++]    = racks[5];   //bakery
        levels[levelIndex].racks[currentItem++]    = racks[12];  //shampoodetergentsperfumes
        levels[levelIndex].racks[currentItem++]    = racks[13];  //biscuitsjamsceriels
        levels[levelIndex].racks[currentItem++]    = racks[15];  //spicesgrainsflour
        levels[levelIndex].racks[currentItem++]    = racks[6];   //candyshop
        levels[levelIndex].racks[currentItem++]    = racks[7];   //gums

        //Level 22
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 7;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];
        levels[levelIndex].racks[currentItem++]    = racks[4];
        levels[levelIndex].racks[currentItem++]    = racks[5];
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[13];
        levels[levelIndex].racks[currentItem++]    = racks[15];
        levels[levelIndex].racks[currentItem++]    = racks[6];
        levels[levelIndex].racks[currentItem++]    = racks[7];

        //Level 23
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        // itemsPerCustomer reaches 8, the highest value in the table. It holds at 8 from Level 23
        // through Level 30.
        levels[levelIndex].itemsPerCustomer = 8;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];
        levels[levelIndex].racks[currentItem++]    = racks[4];
        levels[levelIndex].racks[currentItem++]    = racks[5];
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[13];
        levels[levelIndex].racks[currentItem++]    = racks[15];
        levels[levelIndex].racks[currentItem++]    = racks[6];
        levels[levelIndex].racks[currentItem++]    = racks[7];

        //Level 24
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 8;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];
        // Rack 16 takes slot 1 in place of rack 4, giving 68 items. Level 25 is identical to Level
        // 24.
        levels[levelIndex].racks[currentItem++]    = racks[16];
        levels[levelIndex].racks[currentItem++]    = racks[5];
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[13];
        levels[levelIndex].racks[currentItem++]    = racks[15];
        levels[levelIndex].racks[currentItem++]    = racks[6];
        levels[levelIndex].racks[currentItem++]    = racks[7];

        //Level 25
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 8;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];
        levels[levelIndex].racks[currentItem++]    = racks[16];
        levels[levelIndex].racks[currentItem++]    = racks[5];
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[13];
        levels[levelIndex].racks[currentItem++]    = racks[15];
        levels[levelIndex].racks[currentItem++]    = racks[6];
        levels[levelIndex].racks[currentItem++]    = racks[7];

        //Level 26
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 8;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];
        levels[levelIndex].racks[currentItem++]    = racks[16];
        levels[levelIndex].racks[currentItem++]    = racks[5];
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[13];
        levels[levelIndex].racks[currentItem++]    = racks[15];
        // Rack 17 takes slot 6 in place of rack 6, giving 72 items. Levels 26 to 29 are identical.
        levels[levelIndex].racks[currentItem++]    = racks[17];
        levels[levelIndex].racks[currentItem++]    = racks[7];

        //Level 27
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 8;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];
        levels[levelIndex].racks[currentItem++]    = racks[16];
        levels[levelIndex].racks[currentItem++]    = racks[5];
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[13];
        levels[levelIndex].racks[currentItem++]    = racks[15];
        levels[levelIndex].racks[currentItem++]    = racks[17];
        levels[levelIndex].racks[currentItem++]    = racks[7];

        //Level 28
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 8;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];
        levels[levelIndex].racks[currentItem++]    = racks[16];
        levels[levelIndex].racks[currentItem++]    = racks[5];
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[13];
        levels[levelIndex].racks[currentItem++]    = racks[15];
        levels[levelIndex].racks[currentItem++]    = racks[17];
        levels[levelIndex].racks[currentItem++]    = racks[7];

        //Level 29
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 8;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];
        levels[levelIndex].racks[currentItem++]    = racks[16];
        levels[levelIndex].racks[currentItem++]    = racks[5];
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[13];
        levels[levelIndex].racks[currentItem++]    = racks[15];
        levels[levelIndex].racks[currentItem++]    = racks[17];
        levels[levelIndex].racks[currentItem++]    = racks[7];

        //Level 30
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 8;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];
        levels[levelIndex].racks[currentItem++]    = racks[16];
        // Rack 18 takes slot 2 in place of rack 5, giving 76 items. This is the last level with
        // itemsPerCustomer 8.
        levels[levelIndex].racks[currentItem++]    = racks[18];
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[13];
        levels[levelIndex].racks[currentItem++]    = racks[15];
        levels[levelIndex].racks[currentItem++]    = racks[17];
        levels[levelIndex].racks[currentItem++]    = racks[7];

        //Level 31
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        // The racks stay as in Level 30 while itemsPerCustomer steps down to 7. It then drops to 6
        // at Level 34 and to 5 at Level 37, staying there through Level 40.
        levels[levelIndex].itemsPerCustomer = 7;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];
        levels[levelIndex].racks[currentItem++]    = racks[16];
        levels[levelIndex].racks[currentItem++]    = racks[18];
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[13];
        levels[levelIndex].racks[currentItem++]    = racks[15];
        levels[levelIndex].racks[currentItem++]    = racks[17];
        levels[levelIndex].racks[currentItem++]    = racks[7];

        //Level 32
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 7;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];
        levels[levelIndex].racks[currentItem++]    = racks[16];
        levels[levelIndex].racks[currentItem++]    = racks[18];
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[13];
        levels[levelIndex].racks[currentItem++]    = racks[15];
        levels[levelIndex].racks[currentItem++]    = racks[17];
        levels[levelIndex].racks[currentItem++]    = racks[7];

        //Level 33
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 7;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];
        levels[levelIndex].racks[currentItem++]    = racks[16];
        levels[levelIndex].racks[currentItem++]    = racks[18];
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[13];
        levels[levelIndex].racks[currentItem++]    = racks[15];
        levels[levelIndex].racks[currentItem++]    = racks[17];
        // Rack 19 takes slot 7 in place of rack 7, giving 80 items.
        levels[levelIndex].racks[currentItem++]    = racks[19];

        //Level 34
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 6;
        // Levels 34 and 35 keep Level 33's racks with itemsPerCustomer 6.
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];
        levels[levelIndex].racks[currentItem++]    = racks[16];
        levels[levelIndex].racks[currentItem++]    = racks[18];
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[13];
        levels[levelIndex].racks[currentItem++]    = racks[15];
        levels[levelIndex].racks[currentItem++]    = racks[17];
        levels[levelIndex].racks[currentItem++]    = racks[19];

        //Level 35
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 6;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];
        levels[levelIndex].racks[currentItem++]    = racks[16];
        levels[levelIndex].racks[currentItem++]    = racks[18];
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[13];
        levels[levelIndex].racks[currentItem++]    = racks[15];
        levels[levelIndex].racks[currentItem++]    = racks[17];
        levels[levelIndex].racks[currentItem++]    = racks[19];

        //Level 36
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 6;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];
        // Rack 20 takes slot 1 in place of rack 16, giving 84 items.
        levels[levelIndex].racks[currentItem++]    = racks[20];
        levels[levelIndex].racks[currentItem++]    = racks[18];
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[13];
        levels[levelIndex].racks[currentItem++]    = racks[15];
        levels[levelIndex].racks[currentItem++]    = racks[17];
        levels[levelIndex].racks[currentItem++]    = racks[19];

        //Level 37
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 5;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];
        levels[levelIndex].racks[currentItem++]    = racks[20];
        levels[levelIndex].racks[currentItem++]    = racks[18];
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[13];
        levels[levelIndex].racks[currentItem++]    = racks[15];
        levels[levelIndex].racks[currentItem++]    = racks[17];
        levels[levelIndex].racks[currentItem++]    = racks[19];

        //Level 38
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 5;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];
        levels[levelIndex].racks[currentItem++]    = racks[20];
        levels[levelIndex].racks[currentItem++]    = racks[18];
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[13];
        levels[levelIndex].racks[currentItem++]    = racks[15];
        // Rack 21 takes slot 6 in place of rack 17, giving 88 items. Level 39 repeats Level 38.
        levels[levelIndex].racks[currentItem++]    = racks[21];
        levels[levelIndex].racks[currentItem++]    = racks[19];

        //Level 39
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 5;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];
        levels[levelIndex].racks[currentItem++]    = racks[20];
        levels[levelIndex].racks[currentItem++]    = racks[18];
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[13];
        levels[levelIndex].racks[currentItem++]    = racks[15];
        levels[levelIndex].racks[currentItem++]    = racks[21];
        levels[levelIndex].racks[currentItem++]    = racks[19];

        //Level 40
        levelIndex++;
        currentItem = 0;
        levels[levelIndex] = new LevelBO();
        levels[levelIndex].totalCustomers = 10;
        levels[levelIndex].itemsPerCustomer = 5;
        levels[levelIndex].racks = new RackBO[8];

        levels[levelIndex].racks[currentItem++]    = racks[14];
        levels[levelIndex].racks[currentItem++]    = racks[20];
        // Rack 22 takes slot 2 in place of rack 18, completing the final level. Racks 14, 20, 22,
        // 12, 13, 15, 21 and 19 hold 7 × 12 + 8 = 92 entries between them, and together they cover
        // every index from 0 to 91 of items exactly once. Every item in the table is therefore
        // reachable in this level.
        levels[levelIndex].racks[currentItem++]    = racks[22];
        levels[levelIndex].racks[currentItem++]    = racks[12];
        levels[levelIndex].racks[currentItem++]    = racks[13];
        levels[levelIndex].racks[currentItem++]    = racks[15];
        levels[levelIndex].racks[currentItem++]    = racks[21];
        levels[levelIndex].racks[currentItem++]    = racks[19];
    }
}
