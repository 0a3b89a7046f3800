namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds.Api;

    /// <summary>
    /// Abstract interface for a Google Mobile Ads banner client.
    /// </summary>
    internal interface IBannerClient
    {
        /// <summary>
        /// Creates a banner view.
        /// </summary>
        /// <param name="adUnitId">The ad unit ID used to load ads.</param>
        /// <param name="adSize">The desired ad size to create.</param>
        /// <param name="position">The position at which to place the ad on the screen.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads a new ad into the banner view.
        /// </summary>
        /// <param name="request">The ad request to be loaded.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Displays the banner view on the screen.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner view from the screen.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the banner view.
        /// </summary>
        void DestroyBannerView();

        /// <summary>
        /// Occurs when an ad is received and loaded into the banner view.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Occurs when an ad request fails.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Occurs when an ad is displayed as a full screen view.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Occurs when the user is about to return to the application after tapping on an ad.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Occurs when the user has left the app after tapping on an ad.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;
    }
}
