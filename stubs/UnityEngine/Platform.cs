// Stand-in for Unity's platform services: Application, Debug, PlayerPrefs, SystemInfo, Screen, the Android bridge.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Gives the app fixed or file-backed answers in place of device services: a local data folder,
    /// an in-memory log, preferences saved there as JSON, a machine-name hash as device id, a fixed
    /// screen, and Android calls that are only logged.
    /// </summary>
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        // The folder named by UNITY_PERSISTENT_DATA_PATH, else "data" under the working directory; made on first use.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Directory.GetCurrentDirectory(), "data");
                Directory.CreateDirectory(path);
                return path;
            }
        }
        /// <summary>
        /// Always reports a local network, where Unity reports the device's actual connection
        /// state.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static int targetFrameRate { get; set; }

        // The last url given to OpenURL, for tests.
        public static string LastOpenedURL { get; private set; }
        /// <summary>
        /// Only records and logs the url, where Unity opens it in a browser or the app that handles
        /// it.
        /// </summary>
        public static void OpenURL(string url)
        {
            LastOpenedURL = url;
            Debug.Log("Application.OpenURL " + url);
        }
    }

    public static class Debug
    {
        // The last 200 lines logged; written to the console too when UNITY_LOG is set.
        public static readonly List<string> History = new List<string>();

        static void Write(string kind, object message)
        {
            string line = kind + message;
            lock (History)
            {
                History.Add(line);
                if (History.Count > 200) History.RemoveAt(0);
            }
            if (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_LOG"))) Console.WriteLine(line);
        }

        public static void Log(object message) { Write("", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string loadedFrom;

        // Kept as JSON in PlayerPrefs.json under persistentDataPath, written on every change.
        static Dictionary<string, string> Prefs
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (prefs == null || loadedFrom != file)
                {
                    prefs = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
                    loadedFrom = file;
                }
                return prefs;
            }
        }

        public static string GetString(string key) { string v; return Prefs.TryGetValue(key, out v) ? v : ""; }
        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            File.WriteAllText(loadedFrom, JsonSerializer.Serialize(prefs));
        }
    }

    public static class SystemInfo
    {
        // A hash of the machine name: the same on every run on this machine.
        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 720 by 1280 portrait screen, where Unity gives the size of the current screen.
        /// </summary>
        public static int width { get { return 720; } }
        public static int height { get { return 1280; } }
    }

    // No Android here: every call is logged and gives a default (an AndroidJavaObject where one is asked for).
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Debug.Log("AndroidJavaObject " + className);
        }

        static T Default<T>()
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject("java.lang.Object");
            if (typeof(T) == typeof(string)) return (T)(object)"";
            return default(T);
        }
        string Describe(string what, string name, object[] args)
        {
            return "Android " + className + "." + what + " " + name + "(" + string.Join(", ", (args ?? new object[0]).Select(a => a == null ? "null" : a.ToString())) + ")";
        }

        public T GetStatic<T>(string fieldName) { Debug.Log(Describe("GetStatic", fieldName, null)); return Default<T>(); }
        public void Call(string methodName, params object[] args) { Debug.Log(Describe("Call", methodName, args)); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
