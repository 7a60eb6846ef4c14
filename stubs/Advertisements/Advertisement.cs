// Stand-in for the Unity Ads 3.x SDK (an ad service, not rebuilt): Initialize marks it initialized,
// IsReady is true once initialized, and Show calls the result callback at once with the result a
// test may set (Finished unless set otherwise). No ad is shown.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>What Show reports; only a test sets it.</summary>
        public static ShowResult NextResult = ShowResult.Finished;

        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            Debug.Log("Advertisement.Initialize " + gameId);
        }

        public static bool IsReady(string placementId) { return isInitialized; }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Advertisement.Show " + placementId + ": " + NextResult);
            if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(NextResult);
        }

        internal static void Reset()
        {
            isInitialized = false;
            NextResult = ShowResult.Finished;
        }
    }
}
