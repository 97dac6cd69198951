/*
 * Serializable iOS SDK entry of Normal type, identified to the base by its own enum value.
 */
using System;

namespace PELTARO
{
    [Serializable]
    public class UnityIAPSDKInfo : IAPSDKInfo
    {
        public UnityIAPSDKInfo() : base(IAPSDKEnum.UnityIAPSDKInfo)
        {
            AvailablePlatform = (int)IAPSDKPlatform.IOS;
            AvailableType = (int)IAPSDKType.Normal;
        }
    }
}
