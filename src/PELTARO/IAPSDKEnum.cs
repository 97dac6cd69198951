/*
 * Lists the in-app purchase SDK infos, the platform and type flag values they use, and the three
 * kinds of purchasable product.
 */
namespace PELTARO
{
    public enum IAPSDKEnum
    {
        AlipayIAPSDKInfo,
        DummyIAPSDKInfo,
        JinLiIAPSDKInfo,
        OppoIAPSDKInfo,
        TaptapDLCIAPSDKInfo,
        UCIAPSDKInfo,
        UCOLIAPSDKInfo,
        Unity2017IAPSDKInfo,
        UnityIAPSDKInfo,
        VivoIAPSDKInfo,
        WDJIAPSDKInfo,
        XiaoMiIAPSDKInfo,
        YiJieIAPSDKInfo,
        YSDKIAPSDKInfo,
        ZSYIAPSDKInfo
    }

    /// <summary>
    /// Platform flags of the IAP SDK infos (as PlatformEnum).
    /// </summary>
    public enum IAPSDKPlatform
    {
        /// <summary>
        /// IOS and Android are separate bits, so an info for both platforms holds 3.
        /// </summary>
        IOS = 1,
        Android = 2
    }

    public enum IAPSDKType
    {
        Normal = 1
    }

    public enum IAPProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }
}
