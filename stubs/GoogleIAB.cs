// Stand-in for the Google Play billing plug-in. Billing can't be had here: every purchase answers
// unpaid, and there is no success path.
using UnityEngine;

public class GoogleIAB
{
    public static void purchaseProduct(string sku) => Debug.Log("GoogleIAB.purchaseProduct " + sku + ": not paid");
}
