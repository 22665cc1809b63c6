// Stand-in for Unity's engine statics and yield instructions that the scripts call: Debug,
// Application, Screen, Time, AudioListener and the coroutine waits. Values a test may set are
// plain settable defaults.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static string unityVersion => "stand-in";
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1334;
        public static int height { get; private set; } = 750;

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Counted in game time here, as the stand-in has one clock.
    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public class WaitForEndOfFrame { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
