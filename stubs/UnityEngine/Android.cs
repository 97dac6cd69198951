// Stand-in for Unity's Android Java bridge (AndroidJavaObject/Class): a device that answers only the Java classes and methods the code names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    // What the device answers:
    //  com.unity3d.player.UnityPlayer.currentActivity  the activity: runOnUiThread runs the runnable, getBaseContext gives a context,
    //                                                  StartAlipay answers unpaid (BuyItemFailed is sent to AlipaySDKMgr)
    //  com.peltaro.android.PELTARONotifyAlarm          setAlarm/cancelAlarm are recorded in Scheduled and printed
    //  com.peltaro.supplementary.PELTAROLocale         GetLocale: this machine's culture as JSON
    //  com.peltaro.supplementary.GoogleLicensingHelper CheckNow refuses: LicensingHandler("gotostore") is sent to GoogleLicensingHelper
    //  com.peltaro.supplementary.ImagePicker           BrowseImage: the picked file is the one OPUS_PICKED_IMAGE names
    //                                                  (ImagePickerHandler(path) is sent to SupplementaryManager; "" when none is set)
    //  com.peltaro.supplementry.QRLaunchActivity       InitQRLaunch: the launch intent's data is OPUS_QR_LAUNCH
    //                                                  (UrlHandler(data) is sent to CISQRcodeHandler; no callback when none is set)
    // Anything else prints "AndroidJava: unknown <class>.<method>" and answers default.
    public class AndroidJavaObject : IDisposable
    {
        private const string UnityPlayer = "com.unity3d.player.UnityPlayer";
        private const string Activity = "com.unity3d.player.UnityPlayerActivity";
        private const string Context = "android.app.ContextImpl";
        private const string NotifyAlarm = "com.peltaro.android.PELTARONotifyAlarm";
        private const string Locale = "com.peltaro.supplementary.PELTAROLocale";
        private const string Licensing = "com.peltaro.supplementary.GoogleLicensingHelper";
        private const string ImagePicker = "com.peltaro.supplementary.ImagePicker";
        private const string QRLaunch = "com.peltaro.supplementry.QRLaunchActivity";

        private static AndroidJavaObject currentActivity;

        // Stand-in hook: alarms set and not cancelled.
        public static readonly List<Alarm> Scheduled = new List<Alarm>();

        public sealed class Alarm
        {
            public int Seconds { get; internal set; }
            public string Title { get; internal set; }
            public string SubTitle { get; internal set; }
        }

        private readonly string className;

        static AndroidJavaObject()
        {
            PlayerLoop.Resetting += ResetDevice;
        }

        /// <summary>
        /// The arguments are ignored here; Unity passes them to the Java constructor.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        // No Java reference is held here, so there is nothing to release.
        public void Dispose()
        {
        }

        // Stand-in hook: clears the recorded alarms (PlayerLoop.Reset calls it).
        public static void ResetDevice()
        {
            Scheduled.Clear();
        }

        /// <summary>
        /// Always zero here; Unity returns the JNI reference of the Java class.
        /// </summary>
        public IntPtr GetRawClass()
        {
            return IntPtr.Zero;
        }

        public void Call(string methodName, params object[] args)
        {
            Answer(methodName, args);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return As<ReturnType>(Answer(methodName, args));
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Answer(methodName, args);
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            return As<ReturnType>(Answer(methodName, args));
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return As<FieldType>(Answer(fieldName, new object[0]));
        }

        public override string ToString()
        {
            return className;
        }

        private static T As<T>(object value)
        {
            return value is T t ? t : default(T);
        }

        private object Answer(string member, object[] args)
        {
            switch (className + "." + member)
            {
                case UnityPlayer + ".currentActivity":
                    return currentActivity ?? (currentActivity = new AndroidJavaObject(Activity));
                // Runs the runnable at once on the calling thread, where Android posts it to its
                // UI thread.
                case Activity + ".runOnUiThread":
                    (args.FirstOrDefault() as AndroidJavaRunnable)?.Invoke();
                    return null;
                case Activity + ".getBaseContext":
                    return new AndroidJavaObject(Context);
                case Activity + ".StartAlipay":
                    Debug.Log("AndroidJava: Alipay StartAlipay answers unpaid");
                    SendToUnity("AlipaySDKMgr", "BuyItemFailed", "");
                    return null;
                case NotifyAlarm + ".setAlarm":
                    var alarm = new Alarm { Seconds = Convert.ToInt32(args[1]), Title = args[2] as string, SubTitle = args[3] as string };
                    Scheduled.Add(alarm);
                    Debug.Log("AndroidJava: alarm set in " + alarm.Seconds + " s: " + alarm.Title + " / " + alarm.SubTitle);
                    return null;
                case NotifyAlarm + ".cancelAlarm":
                    Debug.Log("AndroidJava: alarms cancelled (" + Scheduled.Count + ")");
                    Scheduled.Clear();
                    return null;
                case Locale + ".GetLocale":
                    return LocaleJson();
                case Licensing + ".CheckNow":
                    Debug.Log("AndroidJava: licence check refused");
                    SendToUnity("GoogleLicensingHelper", "LicensingHandler", "gotostore");
                    return null;
                case ImagePicker + ".BrowseImage":
                    SendToUnity("SupplementaryManager", "ImagePickerHandler", Environment.GetEnvironmentVariable("OPUS_PICKED_IMAGE") ?? "");
                    return null;
                case QRLaunch + ".InitQRLaunch":
                    string launch = Environment.GetEnvironmentVariable("OPUS_QR_LAUNCH");
                    if (!string.IsNullOrEmpty(launch))
                    {
                        SendToUnity("CISQRcodeHandler", "UrlHandler", launch);
                    }
                    return null;
                // An unknown member only logs and yields default here; Unity throws an
                // AndroidJavaException.
                default:
                    Debug.Log("AndroidJava: unknown " + className + "." + member);
                    return null;
            }
        }

        // Java's Locale of this machine's culture: {"Country","DisplayName","Identifier","Language"} (English when the culture is invariant).
        private static string LocaleJson()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            string language = culture.Name.Length > 0 ? culture.TwoLetterISOLanguageName : "en";
            string country = "";
            try
            {
                country = culture.IsNeutralCulture || culture.Name.Length == 0 ? "" : new RegionInfo(culture.Name).TwoLetterISORegionName;
            }
            catch (ArgumentException)
            {
            }
            return JsonConvert.SerializeObject(new Dictionary<string, string>
            {
                { "Country", country },
                { "DisplayName", culture.Name.Length > 0 ? culture.EnglishName : "English" },
                { "Identifier", country.Length > 0 ? language + "_" + country : language },
                { "Language", language }
            });
        }

        // What UnityPlayer.UnitySendMessage does: calls `method` on the live MonoBehaviour of that class (or GameObject name).
        private static void SendToUnity(string receiver, string method, string arg)
        {
            // Unlike UnitySendMessage, this also matches a class name, stops at the first receiver
            // and calls it at once; Unity matches only a GameObject name and delivers on its main
            // thread later.
            foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (mb.GetType().Name != receiver && mb.gameObject.name != receiver)
                {
                    continue;
                }
                MethodInfo m = Messages.Find(mb.GetType(), method, 1) ?? Messages.Find(mb.GetType(), method, 0);
                if (m != null)
                {
                    Messages.Guard(() => m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { arg } : new object[0]));
                    return;
                }
            }
            Debug.Log("AndroidJava: no receiver " + receiver + "." + method);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
