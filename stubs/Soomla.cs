// Stand-in for the Soomla store plug-in (billing, not rebuilt). It answers unpaid: a purchase asked
// for never completes, every balance stays 0 and a restore restores nothing. Only the host's own call
// (SoomlaStore.CompleteMarketPurchase, from a test) completes a purchase.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    public class VirtualCurrency
    {
    }

    public class VirtualCurrencyPack
    {
    }

    public class VirtualCategory
    {
    }

    public class PurchaseWithMarket
    {
        public readonly string ProductId;
        public readonly double Price;

        public PurchaseWithMarket(string productId, double price)
        {
            ProductId = productId;
            Price = price;
        }
    }

    public class PurchasableVirtualItem
    {
        public readonly string Name;
        public readonly string Description;
        public readonly string ItemId;
        public readonly PurchaseWithMarket PurchaseType;

        public PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
        {
            Name = name;
            Description = description;
            ItemId = itemId;
            PurchaseType = purchaseType;
        }
    }

    public class VirtualGood : PurchasableVirtualItem
    {
        public VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }
    }

    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }
    }

    public class MarketItem
    {
        public string ProductId;
        public string MarketPriceAndCurrency;
    }

    public static class StoreEvents
    {
        public static event Action OnSoomlaStoreInitialized;
        public static event Action<List<MarketItem>> OnMarketItemsRefreshFinished;
        public static event Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
        public static event Action<VirtualGood, int, int> OnGoodBalanceChanged;

        internal static void Initialized() { if (OnSoomlaStoreInitialized != null) OnSoomlaStoreInitialized(); }
        internal static void Refreshed(List<MarketItem> items) { if (OnMarketItemsRefreshFinished != null) OnMarketItemsRefreshFinished(items); }
        internal static void Purchased(VirtualGood good) { if (OnMarketPurchase != null) OnMarketPurchase(good, string.Empty, new Dictionary<string, string>()); }
        internal static void BalanceChanged(VirtualGood good, int balance, int added) { if (OnGoodBalanceChanged != null) OnGoodBalanceChanged(good, balance, added); }

        internal static void Reset()
        {
            OnSoomlaStoreInitialized = null;
            OnMarketItemsRefreshFinished = null;
            OnMarketPurchase = null;
            OnGoodBalanceChanged = null;
        }
    }

    public static class SoomlaStore
    {
        internal static readonly Dictionary<string, VirtualGood> goods = new Dictionary<string, VirtualGood>();
        internal static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

        /// <summary>
        /// Keeps the goods of the assets, then refreshes the market items.
        /// </summary>
        public static void Initialize(IStoreAssets storeAssets)
        {
            goods.Clear();
            foreach (VirtualGood good in storeAssets.GetGoods())
            {
                goods[good.ItemId] = good;
            }
            StoreEvents.Initialized();
            RefreshMarketItemsDetails();
        }

        /// <summary>
        /// One market item per good sold through the market, priced from the assets.
        /// </summary>
        public static void RefreshMarketItemsDetails()
        {
            List<MarketItem> items = new List<MarketItem>();
            foreach (VirtualGood good in goods.Values)
            {
                if (good.PurchaseType != null)
                {
                    items.Add(new MarketItem { ProductId = good.PurchaseType.ProductId, MarketPriceAndCurrency = "$" + good.PurchaseType.Price.ToString("0.00", CultureInfo.InvariantCulture) });
                }
            }
            StoreEvents.Refreshed(items);
        }

        public static void RestoreTransactions()
        {
        }

        /// <summary>
        /// The host's (a test's) own call: the market reports the item paid for.
        /// </summary>
        public static void CompleteMarketPurchase(string itemId)
        {
            VirtualGood good = goods[itemId];
            balances[itemId] = StoreInventory.GetItemBalance(itemId) + 1;
            StoreEvents.Purchased(good);
            StoreEvents.BalanceChanged(good, balances[itemId], 1);
        }

        internal static void Reset()
        {
            goods.Clear();
            balances.Clear();
            StoreEvents.Reset();
        }
    }

    public static class StoreInventory
    {
        /// <summary>
        /// Asks the market for a known item, which never answers paid; an unknown item throws.
        /// </summary>
        public static void BuyItem(string itemId)
        {
            if (!SoomlaStore.goods.ContainsKey(itemId))
            {
                throw new KeyNotFoundException("No virtual item with id " + itemId);
            }
        }

        public static int GetItemBalance(string itemId)
        {
            int balance;
            return SoomlaStore.balances.TryGetValue(itemId, out balance) ? balance : 0;
        }
    }
}
