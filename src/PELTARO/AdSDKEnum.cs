/*
 * Lists the kinds of ad SDK info and the platform and type flag values. The SDK info declared here
 * sets these flags when it is constructed.
 */
using System;

namespace PELTARO
{
    /// <summary>
    /// Member names are matched as strings by each AdProvider's SDKInfoName through Enum.Parse, so
    /// renaming a member breaks that lookup.
    /// </summary>
    public enum AdSDKEnum
    {
        AdMobAdSDKInfo,
        ApplovinAdSDKInfo,
        ChanceAdSDKInfo,
        ChartboostAdSDKInfo,
        DummyAdSDKInfo,
        HeyzapAdSDKInfo,
        MeiZuAdSDKInfo,
        TapjoyAdSDKInfo,
        UnityAdsAdSDKInfo,
        VungleAdSDKInfo,
        WZAdSDKInfo,
        YoMobAdSDKInfo
    }

    /// <summary>
    /// Platform flags of the ad SDK infos (as PlatformEnum, plus Meizu's Android store).
    /// </summary>
    public static class POPlatform
    {
        public const int iOS = 1;
        public const int Android = 2;
        public const int Android_Meizu = 8;
    }

    public static class SDKType
    {
        public const int Standard = 1;
    }

    [Serializable]
    public class AdMobAdSDKInfo : AdSDKInfo
    {
        /// <summary>
        /// The platform flags are separate bits, so Android | iOS gives AvailablePlatform 2 | 1 =
        /// 3.
        /// </summary>
        public AdMobAdSDKInfo() : base(AdSDKEnum.AdMobAdSDKInfo) { AvailablePlatform = POPlatform.Android | POPlatform.iOS; AvailableType = SDKType.Standard; }
        public string AppId;
    }
}
