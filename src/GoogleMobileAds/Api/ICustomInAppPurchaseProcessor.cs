namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface for custom in app purchases.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// This method is triggered when the user makes a purchase. Inspect the
        /// product, perform whatever additional logic and then pass along to the
        /// Google Mobile Ads SDK to finish the transaction.
        /// </summary>
        /// <param name="purchase">
        /// Callback for delivering purchase to.
        /// </param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
