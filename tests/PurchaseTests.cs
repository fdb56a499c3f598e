using Soomla.Store;
using Xunit;

// Coin packs and Remove Ads go to billing; the project's own handler grants what a paid purchase bought.
public class PurchaseTests
{
	// A billing service that takes every payment: only tests have one.
	class PaidMarket : IMarket
	{
		public bool Purchase (string itemId) { return true; }
	}

	[Fact]
	public void UnpaidPurchasesGrantNothing ()
	{
		using (Game g = new Game ().Start ()) {
			g.Wait (5).Do ("click removeAdsBtn", "click storeBtn").Wait (2);
			g.Do ("click specialsTabBtn").Wait (1).Do ("click ItemPrice_3").Wait (1);
			Assert.True (PlayerPrefsX.GetBool ("REMOVEADS_LOCKED"));
			Assert.Equal (0, Game.Int ("COINS_EARNED"));
		}
	}

	[Fact]
	public void PaidPurchasesRemoveAdsAndAddTheirCoinPack ()
	{
		IMarket unpaid = StoreInventory.Market;
		StoreInventory.Market = new PaidMarket ();
		try {
			using (Game g = new Game ().Start ()) {
				g.Wait (5).Do ("click removeAdsBtn", "click storeBtn").Wait (2);
				g.Do ("click specialsTabBtn").Wait (1).Do ("click ItemPrice_3").Wait (1);
				Assert.False (PlayerPrefsX.GetBool ("REMOVEADS_LOCKED"));
				Assert.Equal (25000, Game.Int ("COINS_EARNED"));
				g.Do ("click ItemPrice_1").Wait (1);
				Assert.Equal (26000, Game.Int ("COINS_EARNED"));
			}
		} finally {
			StoreInventory.Market = unpaid;
		}
	}
}
