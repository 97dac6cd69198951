/*
 * Serializable SDK entry tagged with its own enum value, limited to Android and Normal, with no
 * fields of its own.
 */
using System;

namespace PELTARO
{
    //Taptap玩家资格校验
    [Serializable]
    [PELTAROAndroidSDK("com.peltaro.supplementary.TaptapAntiCrackSDK", true)]
    public class TaptapDLCIAPSDKInfo: IAPSDKInfo
    {
        public TaptapDLCIAPSDKInfo() : base(IAPSDKEnum.TaptapDLCIAPSDKInfo)
        {
            AvailablePlatform = (int)IAPSDKPlatform.Android;
            AvailableType = (int)IAPSDKType.Normal;
        }
    }
}
