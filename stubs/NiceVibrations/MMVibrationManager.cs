// Stand-in for the NiceVibrations plugin (a device's vibration motor, not rebuilt): each call only
// writes a log line.
namespace MoreMountains.NiceVibrations
{
    public enum HapticTypes { Selection, Success, Warning, Failure, LightImpact, MediumImpact, HeavyImpact }

    public static class MMVibrationManager
    {
        public static void iOSInitializeHaptics() { UnityEngine.Debug.Log("Haptics: iOS initialize"); }

        public static void AndroidCancelVibrations() { UnityEngine.Debug.Log("Haptics: Android cancel"); }

        public static void Haptic(HapticTypes type, bool defaultToRegularVibrate = false, bool alsoRumble = false, UnityEngine.MonoBehaviour coroutineSupport = null, int controllerID = -1)
        {
            UnityEngine.Debug.Log("Haptics: " + type);
        }
    }
}
