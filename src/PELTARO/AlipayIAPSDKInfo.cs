/*
 * Serializable SDK entry that passes its own enum value to the base and limits itself to Android
 * and Normal.
 */
using System;

namespace PELTARO
{
    //阿里支付
    [Serializable]
    [PELTAROAndroidSDK("com.peltaro.alipay.MainActivity")]
    public class AlipayIAPSDKInfo : IAPSDKInfo
    {
        public AlipayIAPSDKInfo() : base(IAPSDKEnum.AlipayIAPSDKInfo)
        {
            AvailablePlatform = (int)IAPSDKPlatform.Android;
            AvailableType = (int)IAPSDKType.Normal;
        }
    }
}
