/*
 * Serializable Android SDK entry of Normal type holding two address strings and two identifier
 * strings, none with the data attribute.
 */
using System;

namespace PELTARO
{
    //异杰
    [Serializable]
    [PELTAROAndroidSDK("com.peltaro.YiJieApplication")]
    public class YiJieIAPSDKInfo : IAPSDKInfo
    {
        public string checkURL;
        public string syncURL;
        public string APP_ID;
        public string CHANNEL_ID;
        public YiJieIAPSDKInfo() : base(IAPSDKEnum.YiJieIAPSDKInfo)
        {
            AvailablePlatform = (int)IAPSDKPlatform.Android;
            AvailableType = (int)IAPSDKType.Normal;
        }
    }
}
