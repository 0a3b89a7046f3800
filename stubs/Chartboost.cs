// Stand-in for the Chartboost SDK (ChartboostSDK): prints the ads it would cache and show.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string name;
        CBLocation(string name) { this.name = name; }
        public override string ToString() => name;
    }

    public class Chartboost
    {
        /// <summary>
        /// Prints only; the real SDK caches and shows an actual ad.
        /// </summary>
        public static void cacheInterstitial(CBLocation location) => Console.WriteLine("Chartboost interstitial cached at " + location);
        public static void showInterstitial(CBLocation location) => Console.WriteLine("Chartboost interstitial shown at " + location);
        public static void showMoreApps(CBLocation location) => Console.WriteLine("Chartboost more apps shown at " + location);
    }
}
