/*
 * Declares serializable settings classes, one per ad SDK. Each passes its enum value to
 * BaseSDKInfo, sets its platforms and SDK type, holds the IDs or keys that SDK needs, and names
 * its AdProvider through GetProvider. Platforms are flags, so Android | iOS means both platforms.
 */
using UnityEngine;
using Beebyte.Obfuscator;

namespace PELTARO
{
    [System.Serializable]
    [Skip]
    public class AdSDKInfo : BaseSDKInfo<AdSDKEnum>
    {
        /// <summary>
        /// Forwards the enum value and active flag to the base; subclasses pass no flag, so they
        /// start inactive.
        /// </summary>
        public AdSDKInfo(AdSDKEnum sdkenum, bool active = false) : base (sdkenum, active) { }

        public bool AdvertisingMode = false;

        /// <summary>
        /// Maps an enum name to another name: "Chance" gives "ChanceAd", and any other string, null
        /// included, comes back unchanged through the default case.
        /// </summary>
        static public string MapEnum(string name)
        {
            switch (name)
            {
                case "Chance":
                    return "ChanceAd";
                default:
                    return name;
            };
        }

        /// <summary>
        /// Returns null unless a subclass overrides it, so WZAdSDKInfo and YoMobAdSDKInfo, which
        /// don't override it, give callers no provider.
        /// </summary>
        public virtual AdProvider GetProvider()
        {
            return null;
        }
    }

    [System.Serializable]
    public class MeiZuAdSDKInfo : AdSDKInfo
    {
        /// <summary>
        /// Limited to the Android_Meizu platform flag, unlike the Android | iOS classes below.
        /// </summary>
        public MeiZuAdSDKInfo() : base(AdSDKEnum.MeiZuAdSDKInfo) { AvailablePlatform = POPlatform.Android_Meizu; AvailableType = SDKType.Standard; }
        public string AppId;
        public string MeiZuId;
        public override AdProvider GetProvider()
        {
            // Hands out the provider's static Inst rather than building a provider per settings
            // object.
            return MeizuAdProvider.Inst;
        }
    }

    [System.Serializable]
    public class WZAdSDKInfo : AdSDKInfo
    {
        /// <summary>
        /// Shares the Android_Meizu platform with MeiZuAdSDKInfo but keeps the base GetProvider,
        /// which returns null.
        /// </summary>
        public WZAdSDKInfo() : base(AdSDKEnum.WZAdSDKInfo) { AvailablePlatform = POPlatform.Android_Meizu; AvailableType = SDKType.Standard; }
        public string Android_PID;
    }

    [System.Serializable]
    public class ChartboostAdSDKInfo : AdSDKInfo
    {
        public ChartboostAdSDKInfo() : base(AdSDKEnum.ChartboostAdSDKInfo) { AvailablePlatform = POPlatform.Android | POPlatform.iOS; AvailableType = SDKType.Standard; }
        public string APPID;
        public string APPSIG;

        public override AdProvider GetProvider()
        {
            return ChartboostAdProvider.Inst;
        }
    }

    [System.Serializable]
    public class UnityAdsAdSDKInfo : AdSDKInfo
    {
        public UnityAdsAdSDKInfo() : base(AdSDKEnum.UnityAdsAdSDKInfo) { AvailablePlatform = POPlatform.Android | POPlatform.iOS; AvailableType = SDKType.Standard; }
        public string AppId;

        public override AdProvider GetProvider()
        {
            return UnityAdsProvider.Inst;
        }
    }

    [System.Serializable]
    public class VungleAdSDKInfo : AdSDKInfo
    {
        public VungleAdSDKInfo() : base(AdSDKEnum.VungleAdSDKInfo) { AvailablePlatform = POPlatform.Android | POPlatform.iOS; AvailableType = SDKType.Standard; }
        public string AppId;
        public string PlacementId;

        public override AdProvider GetProvider()
        {
            return VungleAdProvider.Inst;
        }
    }

    [System.Serializable]
    public class TapjoyAdSDKInfo : AdSDKInfo
    {
        public TapjoyAdSDKInfo() : base(AdSDKEnum.TapjoyAdSDKInfo) { AvailablePlatform = POPlatform.Android | POPlatform.iOS; AvailableType = SDKType.Standard; }
        public string SDK_Key;
        public string Placement_Name;

        public override AdProvider GetProvider()
        {
            return TapjoyProvider.Inst;
        }
    }

    [System.Serializable]
    public class DummyAdSDKInfo : AdSDKInfo
    {
        /// <summary>
        /// Carries no IDs or keys, yet still returns a provider for Android and iOS.
        /// </summary>
        public DummyAdSDKInfo() : base(AdSDKEnum.DummyAdSDKInfo) { AvailablePlatform = POPlatform.Android | POPlatform.iOS; AvailableType = SDKType.Standard; }

        public override AdProvider GetProvider()
        {
            // Returns DummyAdProvider.Inst, the same static member on every call.
            return DummyAdProvider.Inst;
        }
    }

    [System.Serializable]
    public class HeyzapAdSDKInfo : AdSDKInfo
    {
        public HeyzapAdSDKInfo() : base(AdSDKEnum.HeyzapAdSDKInfo) { AvailablePlatform = POPlatform.Android | POPlatform.iOS; AvailableType = SDKType.Standard; }
        public string publisherId;
        public string ApplovinSDKkey;

        public override AdProvider GetProvider()
        {
            return HeyzapProvider.Inst;
        }
    }

    [System.Serializable]
    public class YoMobAdSDKInfo : AdSDKInfo
    {
        /// <summary>
        /// Keeps the same kind of ID separately for Android and iOS in pairs of fields. It has no
        /// GetProvider override, so it yields null.
        /// </summary>
        public YoMobAdSDKInfo() : base(AdSDKEnum.YoMobAdSDKInfo) { AvailablePlatform = POPlatform.Android | POPlatform.iOS; AvailableType = SDKType.Standard; }
        public string AppID_android;
        public string AppID_iOS;
        public string defaultAdSceneIdVideo_android;
        public string defaultAdSceneIdInterstitial_android;
        public string defaultAdSceneIdVideo_iOS;
        public string defaultAdSceneIdInterstitial_iOS;
        /// <summary>
        /// isDebug is stored with the other settings and is not read anywhere in this code.
        /// </summary>
        public bool isDebug;
    }
}
