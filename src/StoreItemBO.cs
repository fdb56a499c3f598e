/*
 * A store entry reached only through get and set methods: its image and name, a price image, an
 * int price, a type, a preference key and a consumable flag. The class holds the values and does
 * no checks.
 */
using UnityEngine;

public class StoreItemBO  {
	string itemImageName;
	string itemName;
	string purchasePriceImageName;
	int itemPrice;
	ItemType itemType;
	string preferenceKey;
	bool consumable;
	/// <summary>
	/// Until set, the strings are null, the price is 0, the type is PowerUp (the first enum member)
	/// and consumable is false.
	/// </summary>
	public StoreItemBO() {

	}
	public void setItemImageName(string name) {
		itemImageName = name;
	}
	public string getItemImageName() {
		return itemImageName;
	}
	public void setitemName(string name) {
		itemName = name;
	}
	public string getitemName() {
		return itemName;
	}
	public void setItemType(ItemType type) {
		itemType = type;
	}
	public ItemType getItemType() {
		return itemType;
	}
	public void setpurchasePriceImageName(string name) {
		purchasePriceImageName = name;
	}
	public string getpurchasePriceImageName() {
		return purchasePriceImageName;
	}
	public void setPreferenceKey(string name) {
		preferenceKey= name;
	}
	public string getPreferenceKey() {
		return preferenceKey;
	}
	public void setItemPrice(int p) {
		itemPrice = p;
	}
	public int getItemPrice() {
		return itemPrice;
	}
	public void setConsumable(bool c) {
		consumable = c;
	}
	public bool isConsumable() {
		return consumable;
	}
	/// <summary>
	/// Declared inside StoreItemBO, so other code names it StoreItemBO.ItemType.
	/// </summary>
	public enum ItemType{
		PowerUp, Upgrade, Special
	};
}
