// Stand-in for the in-app billing plugin (GooglePlayIAB_v3, with Prime31.GoogleSkuInfo).
// Plain, unpaid: a purchase request ends at once in a failed result; no price or product info is known, so
// GetPrice gives back the caller's own default text and GetSkuInfo an empty title and description.
// Only a test's own call may make the next request succeed (TestNextPurchaseSucceeds).
// GetPurchaseResult, as the callers read it: -1 nothing ended yet, 0 bought, 1 over the limit, 2 failed.
using UnityEngine;

public class GooglePlayIAB_v3
{
    /// <summary>Test hook: the next ConsumeRequest/PurchaseRequest succeeds (result 0); it turns itself off.</summary>
    public static bool TestNextPurchaseSucceeds;

    static int result = -1;

    /// <summary>The product id of the last request, or null.</summary>
    public static string LastRequest { get; private set; }

    /// <summary>Back to a fresh start: no request, hook off.</summary>
    public static void TestReset()
    {
        TestNextPurchaseSucceeds = false;
        result = -1;
        LastRequest = null;
    }

    /// <summary>Buys a consumable product.</summary>
    public static void ConsumeRequest(string productId) { Request(productId); }
    /// <summary>Buys a product that is not consumed.</summary>
    public static void PurchaseRequest(string productId) { Request(productId); }

    static void Request(string productId)
    {
        LastRequest = productId;
        if (TestNextPurchaseSucceeds)
        {
            TestNextPurchaseSucceeds = false;
            result = 0;
            Debug.Log("Billing: " + productId + " bought");
        }
        else
        {
            result = 2;
            Debug.Log("Billing: " + productId + " not bought (unpaid)");
        }
    }

    /// <summary>-1 nothing ended yet, 0 bought, 1 over the limit, 2 failed.</summary>
    public static int GetPurchaseResult() { return result; }

    /// <summary>No price is known: the caller's default.</summary>
    public static string GetPrice(string productId, string defaultPrice) { return defaultPrice; }

    /// <summary>No product info is known: empty title and description.</summary>
    public static Prime31.GoogleSkuInfo GetSkuInfo(string productId)
    {
        return new Prime31.GoogleSkuInfo { title = string.Empty, description = string.Empty };
    }
}

namespace Prime31
{
    public class GoogleSkuInfo
    {
        public string title { get; set; }
        public string description { get; set; }
    }
}
