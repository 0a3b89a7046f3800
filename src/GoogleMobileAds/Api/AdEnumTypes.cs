namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Gender used in demographic targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is first, so it is the default value.
        /// </summary>
        Unknown,
        Male,
        Female
    }

    /// <summary>
    /// Native ad type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom templates defined in the Google Mobile Ads frontend UI
        /// </summary>
        CustomTemplate
    }

    /// <summary>
    /// Used in the ICustomInAppPurchase interface (Obsolete)
    /// </summary>
    [Obsolete("This is now fetched automatically")]
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure is 0, the default value.
        /// </summary>
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}
