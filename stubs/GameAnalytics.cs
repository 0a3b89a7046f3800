// Stand-in for the GameAnalytics SDK (GameAnalyticsSDK): prints the events it would send.
using System;

namespace GameAnalyticsSDK
{
    public class GameAnalytics
    {
        public static void NewDesignEvent(string eventName) => Console.WriteLine("GameAnalytics event " + eventName);
    }
}
