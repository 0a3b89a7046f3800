// Stand-in for the Google Mobile Ads SDK (AdMob, GoogleMobileAds.Api): an interstitial loads at
// once and shows once per load, printing what it would show; the other types are those that the
// interfaces in src/ name.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("AdMob interstitial loaded: " + adUnitId);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Console.WriteLine("AdMob interstitial shown: " + adUnitId);
        }
    }

    public class AdSize
    {
    }

    public enum AdPosition
    {
        Top, Bottom
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
