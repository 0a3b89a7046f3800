namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Interface for in-app purchases.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Property corresponding to the product ID associated with this purchase.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Finishes this purchase.
        /// </summary>
        void FinishPurchase();
    }
}
