namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface for default in app purchases.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Handles processing a completed in app purchase facilitated by the
        /// Google Mobile Ads SDK. This is called after the ad has called back
        /// with a processed purchase event.
        /// </summary>
        /// <param name="result">
        /// Ad object with resolution fields
        /// </param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Gets Android public key.
        /// </summary>
        /// <value>The android public key.</value>
        string AndroidPublicKey { get; }

        /// <summary>
        /// Determines whether is valid purchase the specified sku.
        /// </summary>
        /// <returns><c>true</c> if the purchase is valid; otherwise, <c>false</c>.</returns>
        /// <param name="sku">SKU.</param>
        bool IsValidPurchase(string sku);
    }
}
