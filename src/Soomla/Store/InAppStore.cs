/*
 * Runs the in-app store screen. On Start it subscribes to the static store events for purchase,
 * price refresh and balance change, then requests market details. CheckProducts copies item
 * balances into PlayerPrefs and finds the tagged UI buttons by name. It fills their price labels
 * from prices cached in PlayerPrefs and disables the buttons for tiers already owned. A completed
 * purchase shows the rate-me popup. OnDestroy removes every subscription.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;
using UnityEngine.UI;

namespace Soomla.Store
{
	public class InAppStore : MonoBehaviour 
	{
		[SerializeField]
		Text plussFourPrice;
		[SerializeField]
		Text plussEightPrice;
		[SerializeField]
		Text plussTwelvePrice;

		[SerializeField]
		Button buttonFour;
		[SerializeField]
		Button buttonEight;
		[SerializeField]
		Button buttonTwelve;

		[SerializeField]
		GameObject rateMePopup;

		void Start () 
		{
			StoreEvents.OnMarketPurchase += onMarketPurchase;
			StoreEvents.OnMarketItemsRefreshFinished += MarketCallback;
			// Refreshed details come back through MarketCallback, which reruns CheckProducts. The
			// call below shows whatever prices are already cached.
			SoomlaStore.RefreshMarketItemsDetails();
			CheckProducts();
			StoreEvents.OnGoodBalanceChanged += OnBalanceChanged;
		}

		/// <summary>
		/// The store events are static, so without these removals they would keep calling into this
		/// destroyed component.
		/// </summary>
		void OnDestroy()
		{
			StoreEvents.OnMarketPurchase -= onMarketPurchase;
			StoreEvents.OnMarketItemsRefreshFinished -= MarketCallback;
			StoreEvents.OnGoodBalanceChanged -= OnBalanceChanged;
		}

		public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra) 
		{
			if (rateMePopup != null)
			{
				rateMePopup.SetActive(true);
			}
			else
				Debug.LogWarning("There is no Rate me popup assigned");
		}

		private void OnBalanceChanged(VirtualGood good, int balance, int amountAdded)
		{
			CheckProducts();
		}

		public void MarketCallback(List<MarketItem> marketItems)
		{
			for (int i = 0; i < marketItems.Count; i++) //loop through, get information from the android market
			{
				if (marketItems[i].ProductId == StoreAssets.UNLOCK_EIGHT_LEVELS_PRODUCT_ID) 
				{
					string priceString = marketItems[i].MarketPriceAndCurrency;
					// A price is written only when it is non-empty and differs from the cached
					// one, so an empty market string never overwrites a stored price.
					if (PlayerPrefs.GetString("PlusEightPrice") != priceString && priceString != string.Empty)//if it doesn't already have it, store the price from android market
						PlayerPrefs.SetString("PlusEightPrice", priceString);
				}
				else if (marketItems[i].ProductId == StoreAssets.UNLOCK_TWELVE_LEVELS_PRODUCT_ID) 
				{
					string priceString = marketItems[i].MarketPriceAndCurrency;
					if (PlayerPrefs.GetString("PlusTwelvePrice") != priceString && priceString != string.Empty)
						PlayerPrefs.SetString("PlusTwelvePrice", priceString);
				}
			}
			CheckProducts();
		}

		public void UnlockEightLevels()//unlock eight levels, 12 quizzes, sends us to the honeyhole
		{
			// Exceptions from BuyItem are logged and swallowed, so a failed attempt leaves the
			// buttons and labels unchanged.
			try
			{
				StoreInventory.BuyItem(StoreAssets.UNLOCK_EIGHT_LEVELS_ID);
			}
			catch (System.Exception ex) 
			{
				UnityEngine.Debug.Log ("SOOMLA/UNITY" + ex.Message);
			}
		}

		public void UnlockAllLevels()//all product, this includes the past ones also
		{
			try
			{
				StoreInventory.BuyItem(StoreAssets.UNLOCK_TWELVE_LEVELS_ID);
			}
			catch (System.Exception ex) 
			{
				UnityEngine.Debug.Log ("SOOMLA/UNITY" + ex.Message);
			}
		}

		private void CheckProducts()//check if bought, mostly for restored purchases
		{
			// A nonzero balance is treated as owned by the checks below.
			PlayerPrefs.SetInt("Unlocked8", StoreInventory.GetItemBalance(StoreAssets.UNLOCK_EIGHT_LEVELS_ID));
			PlayerPrefs.SetInt("Unlocked12", StoreInventory.GetItemBalance(StoreAssets.UNLOCK_TWELVE_LEVELS_ID));

			// The buttons are found by tag and matched by object name on every call, replacing any
			// references assigned in the inspector.
			GameObject[] uiButtons = GameObject.FindGameObjectsWithTag("UIButton"); 

			foreach (GameObject uiButton in uiButtons)
			{ 
				if (uiButton.name == "+4") 
				{
					buttonFour = uiButton.GetComponent<Button> ();
					plussFourPrice = uiButton.GetComponentInChildren<Text> ();
					plussFourPrice.text = PlayerPrefs.GetString ("PlusEightPrice");
				}
				if (uiButton.name == "+8") 
				{
					buttonEight = uiButton.GetComponent<Button> ();
					plussEightPrice = uiButton.GetComponentInChildren<Text> ();
					plussEightPrice.text = PlayerPrefs.GetString ("PlusEightPrice");
				}
				if (uiButton.name == "+12") 
				{
					buttonTwelve = uiButton.GetComponent<Button> ();
					plussTwelvePrice = uiButton.GetComponentInChildren<Text> ();
					plussTwelvePrice.text = PlayerPrefs.GetString ("PlusTwelvePrice");
				}
				if (uiButton.name == "Rate me")
				{
					rateMePopup = uiButton;
				}
			}
			// If the all-levels tier is owned, all three buttons are disabled and their prices
			// blanked. If only the eight-level tier is owned, the "+4" and "+8" buttons are
			// disabled and "+12" stays purchasable.
			if (PlayerPrefs.GetInt ("Unlocked12") != 0) 
			{
				plussEightPrice.text = "-";
				plussFourPrice.text = "-";
				plussTwelvePrice.text = "-";		
				buttonFour.interactable = false;
				buttonEight.interactable = false;
				buttonTwelve.interactable = false;
			}
			else if (PlayerPrefs.GetInt ("Unlocked8") != 0)
			{
				buttonFour.interactable = false;
				buttonEight.interactable = false;
				plussEightPrice.text = "-";
				plussFourPrice.text = "-";
			}
		}

		public void restoreInventory()
		{
			// Restored items raise the stored balances, and CheckProducts then disables the
			// matching buttons.
			SoomlaStore.RestoreTransactions();
			CheckProducts();
		}
	}
}
