// Stand-in for Unity's Debug, Application, PlayerPrefs, Screen and SystemInfo on this machine (the game runs as its Android build).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Debug
    {
        private static string Text(object message) => message == null ? "Null" : message.ToString();
        public static void Log(object message) => Console.Out.WriteLine(Text(message));
        public static void Log(object message, Object context) => Log(message);
        public static void LogWarning(object message) => Console.Out.WriteLine("[Warning] " + Text(message));
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message) => Console.Out.WriteLine("[Error] " + Text(message));
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));

        // One line: the exception's type, message and the method that threw it.
        public static void LogException(Exception exception)
        {
            var trace = new System.Diagnostics.StackTrace(exception, false);
            System.Reflection.MethodBase at = trace.FrameCount > 0 ? trace.GetFrame(0).GetMethod() : null;
            string where = at == null ? "" : " (at " + at.DeclaringType?.Name + "." + at.Name + ")";
            LogError(exception.GetType().Name + ": " + exception.Message + where);
        }

        public static void LogException(Exception exception, Object context) => LogException(exception);
    }

    public static class Application
    {
        internal static bool quitting;

        internal static void Reset()
        {
            quitting = false;
            targetFrameRate = -1;
        }

        // The folder named by OPUS_DATA (default ./opus-data), created on demand.
        internal static string DataFolder
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("OPUS_DATA");
                dir = Path.GetFullPath(string.IsNullOrEmpty(dir) ? "opus-data" : dir);
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static string persistentDataPath => DataFolder;
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static bool isPlaying => true;

        // This machine's language by Unity's name, the language's English name ("French", "Norwegian" for Bokmål; Chinese by
        // its script); English when the culture is invariant, Unknown when Unity has no such name.
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo ui = CultureInfo.CurrentUICulture;
                string culture = ui.Name;
                if (culture.StartsWith("zh"))
                {
                    return culture == "zh-TW" || culture == "zh-HK" || culture == "zh-MO" || culture.StartsWith("zh-Hant")
                        ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                }
                if (culture.Length == 0)
                {
                    return SystemLanguage.English;
                }
                return Enum.TryParse(ui.EnglishName.Split(' ')[0], out SystemLanguage language) ? language : SystemLanguage.Unknown;
            }
        }

        /// <summary>
        /// Always reports a LAN connection in this stub, while Unity reports the device's actual
        /// state, including NotReachable when offline.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string identifier => "com.solvovik.opus";
        public static string productName => "OPUS";
        public static string version => "1.0.0";
        /// <summary>
        /// Only stored here: frames stay a fixed 1/30 s whatever it holds, whereas Unity uses it to
        /// pace how often frames run.
        /// </summary>
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Only prints the URL in this stub, where Unity hands it to the system to open in a
        /// browser or app.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.Out.WriteLine("OpenURL: " + url);
        }

        // Ends the player loop (PlayerLoop.Run stops after the current action).
        public static void Quit() => quitting = true;
    }

    // Kept as one JSON file in the OPUS_DATA folder, written on every change.
    public static class PlayerPrefs
    {
        private sealed class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        private static Store store;
        private static string FilePath => Path.Combine(Application.DataFolder, "playerprefs.json");

        private static Store Data
        {
            get
            {
                if (store == null)
                {
                    store = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(FilePath)) ?? new Store() : new Store();
                }
                return store;
            }
        }

        internal static void ResetCache() => store = null;
        private static void Write() => File.WriteAllText(FilePath, JsonConvert.SerializeObject(Data, Formatting.Indented));

        private static void Forget(string key)
        {
            Data.ints.Remove(key);
            Data.floats.Remove(key);
            Data.strings.Remove(key);
        }

        public static void SetInt(string key, int value)
        {
            Forget(key);
            Data.ints[key] = value;
            Write();
        }

        public static void SetFloat(string key, float value)
        {
            Forget(key);
            Data.floats[key] = value;
            Write();
        }

        public static void SetString(string key, string value)
        {
            Forget(key);
            Data.strings[key] = value;
            Write();
        }

        public static int GetInt(string key, int defaultValue = 0) => Data.ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Data.floats.TryGetValue(key, out float v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.strings.TryGetValue(key, out string v) ? v : defaultValue;
        public static bool HasKey(string key) => Data.ints.ContainsKey(key) || Data.floats.ContainsKey(key) || Data.strings.ContainsKey(key);

        public static void DeleteKey(string key)
        {
            Forget(key);
            Write();
        }

        public static void DeleteAll()
        {
            store = new Store();
            Write();
        }

        public static void Save() => Write();
    }

    /// <summary>
    /// Always 1920 by 1080 in this stub, where Unity reports the current size of the device's
    /// screen.
    /// </summary>
    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// An MD5 of the machine name in this stub, so it is the same on every run on one machine,
        /// whereas Unity reads an identifier from the device.
        /// </summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }

        public static string deviceModel => "OPUS Stand-in Device";
    }
}
