/*
 * Defines the store catalog: two lifetime goods, each bought through the market. Each good links
 * an internal item ID, used with StoreInventory, to a market product ID, which is compared against
 * MarketItem.ProductId. The catalog has no currencies, currency packs or categories.
 */
using Soomla.Store;

namespace Soomla.Store
{
	public class StoreAssets : IStoreAssets 
	{
		public static string UNLOCK_EIGHT_LEVELS_PRODUCT_ID = "unlock_eight_levels_mrbear_littletown";
		public static string UNLOCK_EIGHT_LEVELS_ID = "unlock_eight_levels";
		/// <summary>
		/// Static initializers run in textual order, so the ID constants must stay above the goods
		/// that read them. If they were moved below, the goods would be built with null IDs.
		/// </summary>
		public static VirtualGood UNLOCK_EIGHT_LEVELS = new LifetimeVG("Unlock eight Levels",
		                                                                "Unlock eight levels",
		                                                                UNLOCK_EIGHT_LEVELS_ID,
		                                                                new PurchaseWithMarket(
			UNLOCK_EIGHT_LEVELS_PRODUCT_ID, 0.99));
		public static string UNLOCK_TWELVE_LEVELS_PRODUCT_ID = "unlock_all_levels_mrbear_littletown";
		public static string UNLOCK_TWELVE_LEVELS_ID = "unlock_all_levels";
		public static VirtualGood UNLOCK_TWELVE_LEVELS = new LifetimeVG("Unlock All Levels",
		                                                               "unlock all levels",
		                                                               UNLOCK_TWELVE_LEVELS_ID,
		                                                               new PurchaseWithMarket(
			UNLOCK_TWELVE_LEVELS_PRODUCT_ID, 1.99));

		public int GetVersion() {
			return 1;
		}

		public VirtualCurrency[] GetCurrencies() {
			return new VirtualCurrency[]{
			};
		}

		/// <summary>
		/// Only the goods list is non-empty, and it holds both unlock tiers that InAppStore and
		/// SoomlaInitialize query by ID.
		/// </summary>
		public VirtualGood[] GetGoods() {
			return new VirtualGood[]{
				UNLOCK_EIGHT_LEVELS,
				UNLOCK_TWELVE_LEVELS,
			};
		}

		public VirtualCurrencyPack[] GetCurrencyPacks() {
			return new VirtualCurrencyPack[]{
			};
		}

		public VirtualCategory[] GetCategories() {
			return new VirtualCategory[]{
			};
		}
	}
}
