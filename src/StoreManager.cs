/*
 * Buys coin packages through AdsManager and credits the stored total when the purchase succeeds:
 * cp_1 to cp_4 add 100, 200, 300 and 400 coins.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour {

    public void BuyCoinPackage(string sku)
    {
        if (AdsManager.Instance)
        {
            // Subscribes per request; the handler unsubscribes after the first result, success or
            // not.
            AdsManager.Instance.OnItemPurchased += Instance_OnItemPurchased;
            AdsManager.Instance.PurchaseProduct(sku);
        }
    }

    private void Instance_OnItemPurchased(bool _result, string _productID)
    {
        if (_result && _productID == "cp_1")
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 100);
        }
        else if (_result && _productID == "cp_2")
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 200);
        }
        else if (_result && _productID == "cp_3")
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 300);
        }
        else if (_result && _productID == "cp_4")
        {
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 400);
        }

        // Only the stored total changes here; Constants.currentCash and the header text are not
        // refreshed.
        AdsManager.Instance.OnItemPurchased -= Instance_OnItemPurchased;
    }
}
