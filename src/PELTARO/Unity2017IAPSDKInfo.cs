/*
 * Serializable SDK entry tagged with its own enum value and limited to iOS with the Normal type.
 */
using System;

namespace PELTARO
{
    [Serializable]
    public class Unity2017IAPSDKInfo : IAPSDKInfo
    {
        public Unity2017IAPSDKInfo() : base(IAPSDKEnum.Unity2017IAPSDKInfo)
        {
            AvailablePlatform = (int)IAPSDKPlatform.IOS;
            AvailableType = (int)IAPSDKType.Normal;
        }
    }
}
