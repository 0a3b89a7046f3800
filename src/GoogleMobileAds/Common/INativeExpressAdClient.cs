namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds.Api;

    /// <summary>
    /// Platform-facing contract for one native express ad view, shaped like IBannerClient with
    /// create, load, show, hide and destroy. The view is created with a unit ID, size and position
    /// before LoadAd. OnAdFailedToLoad carries AdFailedToLoadEventArgs; the other four events use
    /// plain EventArgs. Being internal, it is visible only inside this assembly.
    /// </summary>
    internal interface INativeExpressAdClient
    {
        // Ad Creation

        /// <summary>
        /// Create a native express AdView.
        /// </summary>
        /// <param name="adUnitId">The ad unit ID used to load ads.</param>
        /// <param name="adSize">The desired ad size to create.</param>
        /// <param name="position">The position at which to place the ad on the screen.</param>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);


        // Load Native Express ad

        /// <summary>
        /// Loads a new ad into the  native express AdView.
        /// </summary>
        /// <param name="request">The ad request to be loaded.</param>
        void LoadAd(AdRequest request);



        // Base interface methods

        /// <summary>
        /// Displays the native express banner view on the screen.
        /// </summary>
        void ShowNativeExpressAdView();

        /// <summary>
        /// Hides the native express banner view from the screen.
        /// </summary>
        void HideNativeExpressAdView();

        /// <summary>
        /// Destroys the native express banner view.
        /// </summary>
        void DestroyNativeExpressAdView();

        /// <summary>
        /// Banner view event: Called when an ad is received and loaded into the banner view.
        /// </summary>
        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Banner view event: Called when an ad request fails.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Banner view event: Called when an ad is displayed as a full screen view.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        /// <summary>
        /// Banner view event: Called when the user is about to return to the application after tapping on an ad.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;

        /// <summary>
        /// Banner view event: Called when the user has left the app after tapping on an ad.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;
    }
}
