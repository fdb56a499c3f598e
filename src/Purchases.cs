/*
 * Hands a completed purchase on. Register, called once at the start, hooks it to the billing SDK's
 * completed-purchase report; then each good of SoomlaCore.goods grants what it was bought for:
 * goods[0] removes the ads, goods[1] to goods[4] add their coin packs.
 */
using System.Collections.Generic;
using Soomla;
using Soomla.Store;

public static class Purchases {

	public static void Register () {
		// Removing first keeps a second Register from granting twice.
		StoreEvents.OnMarketPurchase -= onMarketPurchase;
		StoreEvents.OnMarketPurchase += onMarketPurchase;
	}

	static void onMarketPurchase (PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) {
		if (pvi.ItemId == SoomlaCore.goods [0].ItemId) {
			Utils.unlockRemoveAds ();
		}
		else if (pvi.ItemId == SoomlaCore.goods [1].ItemId) {
			Utils.add_OneThousand_SupaCoins ();
		}
		else if (pvi.ItemId == SoomlaCore.goods [2].ItemId) {
			Utils.add_TenThousand_SupaCoins ();
		}
		else if (pvi.ItemId == SoomlaCore.goods [3].ItemId) {
			Utils.add_TwentyFiveThousand_SupaCoins ();
		}
		else if (pvi.ItemId == SoomlaCore.goods [4].ItemId) {
			Utils.add_FiftyThousand_SupaCoins ();
		}
	}
}
