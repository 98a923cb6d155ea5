// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service: no ad is ever ready, and
// Show shows nothing.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady(string placementId = null) => false;
        public static void Show(string placementId = null, ShowOptions options = null) { }
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public enum ShowResult { Failed, Skipped, Finished }
}
