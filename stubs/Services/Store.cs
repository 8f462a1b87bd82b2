// Stand-in for the app store's billing: no purchase is paid here. It answers unpaid unless a
// test's own call sets paying.
using System;
using UnityEngine;

namespace Services
{
    public static class Store
    {
        /// <summary>Only a test sets this.</summary>
        public static bool paying;

        public static void Purchase(string productId, Action<bool, string> onResult)
        {
            Debug.Log("Store: " + productId + (paying ? " paid" : " not paid"));
            onResult(paying, productId);
        }
    }
}
