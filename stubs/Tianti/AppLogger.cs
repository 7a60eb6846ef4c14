// Stand-in for the Tianti analytics SDK's AppLogger (an analytics service, not rebuilt): init and
// onEvent write a log line.
namespace Tianti
{
    public static class AppLogger
    {
        public static void init(string appKey, string channel) { UnityEngine.Debug.Log("AppLogger.init " + channel); }

        public static void onEvent(string eventId, string label) { UnityEngine.Debug.Log("AppLogger.onEvent " + eventId + " " + label); }
    }
}
