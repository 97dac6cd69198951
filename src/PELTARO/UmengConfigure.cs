using UnityEngine;

namespace PELTARO
{
    /// <summary>
    /// Keeps the UMeng app key and channel that the analytics SDK is started with.
    /// </summary>
    public static class UmengConfigure
    {
        public static string AppKey { get; private set; }

        public static string Channel { get; private set; }

        public static void Init(string appKey, string channel)
        {
            AppKey = appKey;
            Channel = channel;
            Debug.Log("[UmengConfigure] appkey:" + appKey + " channel:" + channel);
        }
    }
}
