// Stand-in for the Soomla store (in-app billing) SDK (not the real one), written from how the game
// calls it and from Soomla's public documentation. SoomlaCore.goods lists the five goods the game
// sells: [0] remove ads, [1..4] the 1000, 10000, 25000 and 50000 coin packs. StoreInventory.BuyItem
// asks StoreInventory.Market to take the payment. The stand-in's own market answers every purchase
// unpaid (logged, nothing granted); only tests install a market that pays. A paid purchase raises
// StoreEvents.OnMarketPurchase, the SDK's completed-purchase event.
using System;
using System.Collections.Generic;
using UnityEngine;
using Soomla.Store;

namespace Soomla
{
	public static class SoomlaCore
	{
		public static PurchasableVirtualItem[] goods = {
			new PurchasableVirtualItem ("remove_ads"),
			new PurchasableVirtualItem ("supacoins_1000"),
			new PurchasableVirtualItem ("supacoins_10000"),
			new PurchasableVirtualItem ("supacoins_25000"),
			new PurchasableVirtualItem ("supacoins_50000")
		};
	}
}

namespace Soomla.Store
{
	public class PurchasableVirtualItem
	{
		public string ItemId;

		public PurchasableVirtualItem (string itemId)
		{
			ItemId = itemId;
		}
	}

	// The market (the phone's billing service) that takes the payment for a purchase.
	public interface IMarket
	{
		bool Purchase (string itemId);
	}

	// No billing service here: every purchase stays unpaid.
	class UnpaidMarket : IMarket
	{
		public bool Purchase (string itemId)
		{
			Debug.Log ("Soomla: purchase of " + itemId + " not paid; nothing granted");
			return false;
		}
	}

	public static class StoreEvents
	{
		public static event Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;

		internal static void MarketPurchased (PurchasableVirtualItem item)
		{
			if (OnMarketPurchase != null)
				OnMarketPurchase (item, "", new Dictionary<string, string> ());
		}
	}

	public static class StoreInventory
	{
		public static IMarket Market { get; set; } = new UnpaidMarket ();

		public static void BuyItem (string itemId)
		{
			PurchasableVirtualItem item = Array.Find (SoomlaCore.goods, g => g.ItemId == itemId);
			Debug.Log ("Soomla: BuyItem(" + itemId + ")");
			if (Market.Purchase (itemId))
				StoreEvents.MarketPurchased (item);
		}
	}
}
