/*
 * Serializable Android SDK entry of Normal type holding four string settings.
 */
using System;

namespace PELTARO
{
    //YSDK
    [Serializable]
    [PELTAROAndroidSDK("com.peltaro.ysdk.MainActivity")]
    public class YSDKIAPSDKInfo : IAPSDKInfo
    {
        /// <summary>
        /// Only the first of the four settings carries the data attribute; the other three are
        /// plain fields.
        /// </summary>
        [PELTAROAndroidSDKData]
        public string MIDAS_APPKEY;
        public string QQAPPID;
        public string WXAPPID;
        public string OFFERID;
        public YSDKIAPSDKInfo() : base(IAPSDKEnum.YSDKIAPSDKInfo)
        {
            AvailablePlatform = (int)IAPSDKPlatform.Android;
            AvailableType = (int)IAPSDKType.Normal;
        }
    }
}
