// Stand-in for UnityEngine.Application, Screen and SystemInfo: an Android player build.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum SystemLanguage { Chinese = 6, Dutch = 9, English = 10, French = 14, German = 15, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Polish = 27, Portuguese = 28, Russian = 30, Spanish = 34, Thai = 36, Turkish = 37, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static string s_DataPath = Path.GetFullPath("Assets");
        static string s_PersistentPath = Path.Combine(Path.GetTempPath(), "persistent");

        public static string dataPath { get => s_DataPath; set => s_DataPath = value; }
        /// <summary>
        /// The setter here lets persistentDataPath be moved; in Unity the property is read-only.
        /// </summary>
        public static string persistentDataPath { get => s_PersistentPath; set => s_PersistentPath = value; }
        /// <summary>
        /// Always reports Android, whatever the host runs on, where Unity reports the platform
        /// actually running.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool isEditor => false;
        public static bool isPlaying => true;
        public static string version { get; set; } = "1.0";
        public static string productName { get; set; } = "Game";
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static int targetFrameRate { get; set; } = -1;
        public static bool isQuitting { get; private set; }

        public static event LogCallback logMessageReceived;
        internal static void RaiseLog(string text, LogType type) => logMessageReceived?.Invoke(text, logMessageReceived != null ? Environment.StackTrace : "", type);

        /// <summary>
        /// Only prints the address to the console; Unity opens it in the system's handler.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        /// <summary>
        /// Only raises OnApplicationQuit once and sets the flag; the process keeps running, unlike
        /// a Unity player, which exits.
        /// </summary>
        public static void Quit()
        {
            if (isQuitting) return;
            isQuitting = true;
            FrameLoop.SendToAll("OnApplicationQuit");
        }

        internal static void ResetQuit() => isQuitting = false;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; set; } = true;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; fullScreen = fullscreen; }
    }

    public static class SystemInfo
    {
        public static int systemMemorySize => 4096;
        public static int processorFrequency => 2000;
        public static int processorCount => Environment.ProcessorCount;
    }
}
