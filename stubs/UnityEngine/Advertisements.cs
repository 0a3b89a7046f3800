// Stand-in for Unity Ads (UnityEngine.Advertisements): ready once initialised; Show prints the
// placement and calls back Finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed, Skipped, Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Console.WriteLine("Unity Ads initialised: " + gameId + (testMode ? " (test mode)" : ""));
        }

        public static bool IsReady(string placementId = null) => initialized;

        public static void Show(string placementId = "video", ShowOptions options = null)
        {
            Console.WriteLine("Unity Ads shows " + placementId);
            // Always reports Finished at once, unlike Unity Ads, which can report Skipped or
            // Failed.
            options?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
