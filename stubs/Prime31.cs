// Stand-in for the Prime31 Google Play billing plug-in: the members the menu calls. It answers
// unpaid: nothing is bought unless a test's own call approves it.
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

    public static class GoogleIAB
    {
        public static void purchaseProduct(string sku, string developerPayload)
        {
            Debug.Log("billing: " + sku + " not bought (unpaid)");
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
