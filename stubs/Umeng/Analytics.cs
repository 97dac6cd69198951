// Stand-in for the Umeng analytics SDK (Umeng.Analytics, Umeng.GA, Umeng.DplusAgent): each call prints one line "Umeng: ...".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Umeng
{
    public class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Log("start appKey=" + appKey + " channel=" + channelId);
        }

        public static void SetLogEnabled(bool value)
        {
            Log("log enabled=" + value);
        }

        public static void Event(string eventId, Dictionary<string, string> attributes, int value)
        {
            var pairs = attributes == null ? "" : string.Join(",", attributes.Select(pair => pair.Key + "=" + pair.Value));
            Log("event " + eventId + " {" + pairs + "} value=" + value);
        }

        /// <summary>
        /// All three classes print through this; nothing is sent to Umeng as the SDK would.
        /// </summary>
        internal static void Log(string line)
        {
            Console.WriteLine("Umeng: " + line);
        }
    }

    public class GA : Analytics
    {
        public enum PaySource
        {
            Source20 = 20
        }

        public static void Pay(double cash, PaySource source, string item, int amount, double price)
        {
            Log(string.Format(CultureInfo.InvariantCulture, "pay cash={0:0.######} source={1} item={2} amount={3} price={4:0.######}", cash, source, item, amount, price));
        }

        public static void ProfileSignIn(string userId)
        {
            Log("sign in " + userId);
        }

        public static void ProfileSignOff()
        {
            Log("sign off");
        }
    }

    public class DplusAgent
    {
        public static void track(string eventName, JSONObject property)
        {
            Analytics.Log("dplus track " + eventName + " " + property);
        }

        public static void registerSuperProperty(JSONObject property)
        {
            Analytics.Log("dplus register " + property);
        }

        public static void unregisterSuperProperty(string propertyName)
        {
            Analytics.Log("dplus unregister " + propertyName);
        }
    }
}
