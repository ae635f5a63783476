// Stand-in for the game's Java billing plugin (Google Play billing): it lists the SKUs' prices, and no purchase is
// ever paid. Only a test's own call to Paid makes a purchase go through.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace JavaPlugins
{
    public class Pk2Pay
    {
        // The store's prices of the SKUs that PayManager asks for.
        static readonly Dictionary<string, string> prices = new Dictionary<string, string>
        {
            { "gempack_1", "US$1.99" }, { "gempack_2", "US$4.99" }, { "gempack_3", "US$9.99" }, { "gempack_4", "US$19.99" },
            { "gempack_5", "US$49.99" }, { "gempack_6", "US$99.99" }, { "coinpack_1", "US$1.99" }, { "coinpack_2", "US$4.99" },
            { "coinpack_3", "US$19.99" }, { "package_1", "US$6.99" }, { "package_daily", "US$6.99" }, { "package_daily2", "US$6.99" },
            { "package_cycle", "US$6.99" }, { "package_cycle1", "US$6.99" }, { "package_cycle2", "US$6.99" }, { "package_cycle3", "US$6.99" },
        };

        // The details of the SKUs asked for, as "Successed;sku,price;...", through PayManager.GetSkuDetails.
        public void Intail(AndroidJavaObject activity, string skus, string extra)
        {
            var known = skus.Split(';').Where(prices.ContainsKey).Select(sku => sku + "," + prices[sku]);
            string details = "Successed;" + string.Join(";", known);
            SdkCallbacks.Post(() => GameObject.Find("GoogleBillingSDK").SendMessage("GetSkuDetails", details));
        }

        // Every purchase comes back not paid, through PayManager.GooglePayResultMessgae.
        public void Pay(string sku)
        {
            SdkCallbacks.Post(() => GameObject.Find("GoogleBillingSDK").SendMessage("GooglePayResultMessgae", "Faild;" + sku));
        }

        /// <summary>For tests only: the store reports the SKU paid, as it would after a real purchase.</summary>
        public static void Paid(string sku)
        {
            SdkCallbacks.Post(() => GameObject.Find("GoogleBillingSDK").SendMessage("GooglePayResultMessgae", "Success;" + sku + ";test;test"));
        }
    }
}
