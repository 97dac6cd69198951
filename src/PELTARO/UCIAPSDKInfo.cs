/*
 * Declares two serializable SDK entries that both pass their own enum value to the base and set
 * Android and Normal.
 */
using System;

namespace PELTARO
{
    //UC
    [Serializable]
    [PELTAROAndroidSDK("com.ucweb.h5runtime.UnityDemoApplication")]
    public class UCIAPSDKInfo : IAPSDKInfo
    {
        /// <summary>
        /// Plain public strings, so serialization stores them along with the entry.
        /// </summary>
        public string APP_ID;
        public string APP_KEY;
        public UCIAPSDKInfo() : base(IAPSDKEnum.UCIAPSDKInfo)
        {
            AvailablePlatform = (int)IAPSDKPlatform.Android;
            AvailableType = (int)IAPSDKType.Normal;
        }
    }

    /// <summary>
    /// Unlike the entry above, this one carries no Android SDK attribute.
    /// </summary>
    [Serializable]
    public class UCOLIAPSDKInfo : IAPSDKInfo
    {
        public string API_KEY;
        public string callbackURL;
        public UCOLIAPSDKInfo() : base(IAPSDKEnum.UCOLIAPSDKInfo)
        {
            AvailablePlatform = (int)IAPSDKPlatform.Android;
            AvailableType = (int)IAPSDKType.Normal;
        }
    }
}
