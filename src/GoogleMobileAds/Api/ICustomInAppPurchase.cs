namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Used for callbacks for in-app purchases performed inside apps.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Property identifying which product is being purchased by id.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Method callback triggered when processing succeeds for
        /// GoogleMobileAds SDK
        /// <param name="resolution">
        /// Code regarding the success of the in-app purchase.
        /// </param>
        /// </summary>
        [Obsolete("This is now fetched automatically")]
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
