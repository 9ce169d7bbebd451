// Stand-in for the Prime31 Google Play billing plug-in: the members the menu calls. It answers
// unpaid: nothing is bought or owned unless a test's own call says so.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
    public class GooglePurchase
    {
        public string productId;
        public override string ToString() { return productId; }
    }

    public class GoogleSkuInfo
    {
        public string productId;
        public override string ToString() { return productId; }
    }

    public static class GoogleIABManager
    {
        public static event Action<GooglePurchase> purchaseSucceededEvent;
        public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;

        internal static void purchaseSucceeded(GooglePurchase purchase)
        {
            if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase);
        }

        internal static void queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
        {
            if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus);
        }
    }

    public static class GoogleIAB
    {
        // Only a test's own call fills these: the products billing approves a purchase of, and those it reports owned.
        public static readonly List<string> approved = new List<string>(), owned = new List<string>();

        public static void purchaseProduct(string sku, string developerPayload)
        {
            if (approved.Contains(sku))
                GoogleIABManager.purchaseSucceeded(new GooglePurchase { productId = sku });
            else
                Debug.Log("billing: " + sku + " not bought (unpaid)");
        }

        public static void queryInventory(string[] skus)
        {
            GoogleIABManager.queryInventorySucceeded(skus.Where(owned.Contains).Select(s => new GooglePurchase { productId = s }).ToList(),
                skus.Select(s => new GoogleSkuInfo { productId = s }).ToList());
        }
    }

    public static class Utils
    {
        public static void logObject(object obj)
        {
            Debug.Log(obj is IEnumerable ? string.Join(", ", ((IEnumerable)obj).Cast<object>()) : obj);
        }
    }
}
