/*
 * Plain record of one shop item's name, price and image names.
 */
using UnityEngine;
public class ItemBO {
	public string itemName;
	public float itemPrice;
	public string itemImage;
	public string parentRackForImg;
}
