/*
 * Serializable iOS SDK entry of Normal type with no Android SDK attribute.
 */
using System;

namespace PELTARO
{
    //追书游
    [Serializable]
    public class ZSYIAPSDKInfo : IAPSDKInfo
    {
        public ZSYIAPSDKInfo() : base(IAPSDKEnum.ZSYIAPSDKInfo)
        {
            AvailablePlatform = (int)IAPSDKPlatform.IOS;
            AvailableType = (int)IAPSDKType.Normal;
        }
    }
}
