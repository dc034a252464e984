/*
 * Initializes the store with the StoreAssets catalog. When initialization finishes, it writes item
 * balances into the "Unlocked8" and "Unlocked12" PlayerPrefs keys. When market details arrive, it
 * caches prices under the same price keys that InAppStore reads, so that screen has values to show
 * before its own refresh returns.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;

namespace Soomla.Store
{
	public class SoomlaInitialize : MonoBehaviour 
	{
		void Start () 
		{
			StoreEvents.OnSoomlaStoreInitialized += OnStoreInitialized;
			StoreEvents.OnMarketItemsRefreshFinished += MarketCallback;
			// Both handlers are registered before Initialize, so neither event can fire before a
			// listener exists.
			SoomlaStore.Initialize(new StoreAssets());
		}

		void OnDestroy()
		{
			StoreEvents.OnSoomlaStoreInitialized -= OnStoreInitialized;
			StoreEvents.OnMarketItemsRefreshFinished -= MarketCallback;
		}

		public void OnStoreInitialized()
		{
			PlayerPrefs.SetInt("Unlocked8", StoreInventory.GetItemBalance(StoreAssets.UNLOCK_EIGHT_LEVELS_ID));
			PlayerPrefs.SetInt("Unlocked12", StoreInventory.GetItemBalance(StoreAssets.UNLOCK_TWELVE_LEVELS_ID));
		}

		public void MarketCallback(List<MarketItem> marketItems)
		{
			for (int i = 0; i < marketItems.Count; i++) 
			{
				if (marketItems[i].ProductId == StoreAssets.UNLOCK_EIGHT_LEVELS_PRODUCT_ID) 
				{
					string priceString = marketItems[i].MarketPriceAndCurrency;
					// The same rules apply as in InAppStore: an empty price string is ignored, and
					// an unchanged price is not rewritten.
					if (PlayerPrefs.GetString("PlusEightPrice") != priceString && priceString != string.Empty)
						PlayerPrefs.SetString("PlusEightPrice", priceString);
				}
				else if (marketItems[i].ProductId == StoreAssets.UNLOCK_TWELVE_LEVELS_PRODUCT_ID) 
				{
					string priceString = marketItems[i].MarketPriceAndCurrency;
					if (PlayerPrefs.GetString("PlusTwelvePrice") != priceString && priceString != string.Empty)
						PlayerPrefs.SetString("PlusTwelvePrice", priceString);
				}
			}
		}
	}
}
