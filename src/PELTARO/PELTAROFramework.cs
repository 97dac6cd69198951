using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Debug = UnityEngine.Debug;
using Newtonsoft.Json;

namespace PELTARO
{
    [Beebyte.Obfuscator.Skip]
    class NativeSDKData
    {
        public string package;
        public Hashtable data;
        public bool instancing = true;
    }

    [Beebyte.Obfuscator.Skip]
    class NativeFrameworkData
    {
        public Dictionary<string, string> config;
        public List<NativeSDKData> sdk;
    }

    [MacroDependency("LOG_SUPPORT")]
    [MacroDependency("PELTARO_ANTICRACK")]
    public static class PELTAROFramework
    {
        private const string LOG_MACRO = "LOG_PELTARO";

        [Beebyte.Obfuscator.Skip]
        static readonly string RESOUCE_NATIVE_CONFIG_FILE_NAME = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String("Q0lTTmF0aXZlQ29uZmln"));
        static NativeFrameworkData m_frameworkdata = null;
        public static bool m_inited = false;

        public static void Log(object info)
        {
        }

        [Conditional("LOG_PELTARO")]
        static void LogInternal(object info, int level = 3)
        {
            info = info == null ? "Null" : info;
            Debug.Log(string.Format("[{0}]{1}", new System.Object[] { "PELTARO", info.ToString() }));
        }
        [Conditional("LOG_PELTARO")]
        static void LogInternal(object info, string prefix, int level = 3)
        {
            info = info == null ? "Null" : info;
            Debug.Log(string.Format("[{0}]{1}", new System.Object[] { prefix, info.ToString() }));
        }

        [Conditional("LOG_SUPPORT")]
        private static void LogImpl(string content)
        {
            Debug.Log(content);
        }

        public static void ReportException(string msg, Exception e)
        {
            Delegater.LogEvent("FrameworkException", msg, e.Message, 0);
        }

        public static void ShowNativeSimpleAlert(string title, string message, string confirm = "OK")
        {
            PELTAROFrameworkNativeShowSimpleAlert(title, message, confirm);
        }

        static void PELTAROFrameworkNativeShowSimpleAlert(string title, string message, string confirm)
        {
            Debug.Log(string.Format("PELTAROFrameworkNativeShowSimpleAlert {0}-{1}", title, message));
        }

        internal static void InitLoad()
        {
            if (m_inited)
            {
                return;
            }
            LoadNativeConfig();
            var result = verifyNativeSDKs();
            if (!result)
            {
                DisplayInfo();
            }
            m_inited = true;
        }

        static void DisplayInfo()
        {
        }

        static void LoadNativeConfig()
        {
            UnityEngine.TextAsset configText = UnityEngine.Resources.Load<UnityEngine.TextAsset>(RESOUCE_NATIVE_CONFIG_FILE_NAME);
            if (configText == null)
            {
                Debug.LogError("[PELTAROFramework] load config data null");
                return;
            }

            var ok = false;
            try
            {
                var jsonText = configText.text;
                m_frameworkdata = JsonConvert.DeserializeObject<NativeFrameworkData>(jsonText);
                ok = true;
            }
            catch (Exception)
            {
                ok = false;
            }

            if (!ok)
            {
                try
                {
                    byte[] bytes = configText.bytes;
                    string decodeStr = System.Text.Encoding.UTF8.GetString(bytes);
                    string jsonText = RC4.Encrypt(decodeStr, ApplicationHelper.BundleIdentifier);
                    m_frameworkdata = JsonConvert.DeserializeObject<NativeFrameworkData>(jsonText);
                    ok = true;
                }
                catch (Exception)
                {
                    m_frameworkdata = null;
                }
            }
        }

        static bool verifyNativeSDKs()
        {
#if UNITY_ANDROID
            var result = true;
            if (m_frameworkdata == null)
            {
                return false;
            }

            if (m_frameworkdata.sdk == null || m_frameworkdata.sdk.Count == 0)
            {
                result = true;
            }
            else
            {
                try
                {
                    foreach (var sdk in m_frameworkdata.sdk)
                    {
                        var sdkname = sdk.package;
                        using (var clazz = new UnityEngine.AndroidJavaClass(sdkname))
                        {
                            var ptr = clazz.GetRawClass();
                        }
                    }
                }
                catch (System.Exception)
                {
                    return false;
                }
            }

            return result;
#else
            return true;
#endif
        }
    }
}
