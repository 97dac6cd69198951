/*
 * Serializable Android SDK entry that passes its own enum value to the base and sets the Normal
 * type.
 */
using System;

namespace PELTARO
{
    //小米
    [Serializable]
    [PELTAROAndroidSDK("com.peltaro.xiaomi.XiaoMiMainActivity")]
    public class XiaoMiIAPSDKInfo : IAPSDKInfo
    {
        public XiaoMiIAPSDKInfo() : base(IAPSDKEnum.XiaoMiIAPSDKInfo)
        {
            AvailablePlatform = (int)IAPSDKPlatform.Android;
            AvailableType = (int)IAPSDKType.Normal;
        }
    }
}
