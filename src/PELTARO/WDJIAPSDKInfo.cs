/*
 * Serializable Android SDK entry of Normal type, sharing the same Android class name string as the
 * UC entry.
 */
using System;

namespace PELTARO
{
    [Serializable]
    [PELTAROAndroidSDK("com.ucweb.h5runtime.UnityDemoApplication")]
    public class WDJIAPSDKInfo : IAPSDKInfo
    {
        public WDJIAPSDKInfo() : base(IAPSDKEnum.WDJIAPSDKInfo)
        {
            AvailablePlatform = (int)IAPSDKPlatform.Android;
            AvailableType = (int)IAPSDKType.Normal;
        }
    }
}
