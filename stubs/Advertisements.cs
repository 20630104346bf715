// Stand-in for Unity Ads (UnityEngine.Advertisements), the ad service: no ad is fetched; Show prints
// that an ad ran and reports it watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static bool isSupported { get { return true; } }

        public static void Initialize(string appId, bool testMode) { initialized = true; }

        public static bool IsReady() { return initialized; }

        public static void Show(string zoneId, ShowOptions options)
        {
            Console.WriteLine("ads: an ad was shown to the end");
            if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
        }
    }
}
