// Stand-in for Unity's runtime services: Time (game time, advanced a fixed step each frame by the
// stand-in's frame loop), Debug and print (standard output), Application (the save folder from
// FARM_DATA_DIR, else save/ under the working directory; network always reachable; OpenURL prints
// the address), the serialization attributes and callback, and the coroutine yield types.
using System;
using System.IO;
using StandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return Engine.FrameTime; } }
        public static float time { get { return Engine.GameTime; } }
        public static int frameCount { get { return Engine.FrameCount; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("FARM_DATA_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Directory.GetCurrentDirectory(), "save");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly CoroutineState state;
        internal Coroutine(CoroutineState state) { this.state = state; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get { return true; } }
    }
}
