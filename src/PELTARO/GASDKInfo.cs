/*
 * Declares the kinds of analytics SDK and their serializable infos. Each concrete info passes its
 * own enum member to the base with active false, and sets in its constructor the platform flags
 * and build type it applies to. The public fields with initializers supply defaults for a newly
 * created info.
 */
using System;
using Beebyte.Obfuscator;

namespace PELTARO
{
    /// <summary>
    /// Each member name equals the name of the info class that passes it to the base.
    /// </summary>
    public enum GASDKEnum
    {
        DummyGASDKInfo,
        GoogleGASDKInfo,
        UMengGASDKInfo
    }

    [Serializable]
    [Skip]
    public class GASDKInfo : BaseSDKInfo<GASDKEnum>
    {
        /// <summary>
        /// active defaults to false, and every subclass here also passes false explicitly, so infos
        /// start inactive.
        /// </summary>
        public GASDKInfo(GASDKEnum sdkenum, bool active = false)
            : base(sdkenum, active)
        {
        }
    }

    [Serializable]
    public class DummyGASDKInfo : GASDKInfo
    {
        public DummyGASDKInfo() : base(GASDKEnum.DummyGASDKInfo, false)
        {
            // The only info in this file limited to the Unity platform flag rather than mobile
            // ones.
            AvailablePlatform = (int)PlatformEnum.Unity;
            AvailableType = SDKTypeEnum.Release;
        }
    }

    //Google Analytics v4
    [Serializable]
    public class GoogleGASDKInfo : GASDKInfo
    {
        public string androidTrackingCode;
        public string IOSTrackingCode;
        public string otherTrackingCode;
        public int dispatchPeriod = 5;
        public int sampleFrequency = 100;
        public string logLevel = "warning";
        public bool anonymizeIP;
        public bool UncaughtExceptionReporting;
        public bool sendLaunchEvent;
        public bool dryRun;
        public int sessionTimeout = 1800;
        public bool enableAdId;

        public GoogleGASDKInfo() : base(GASDKEnum.GoogleGASDKInfo, false)
        {
            // The two flags are combined as enum values before the cast, so the stored int holds
            // both platform bits.
            AvailablePlatform = (int)(PlatformEnum.Android | PlatformEnum.iOS);
            AvailableType = SDKTypeEnum.Release;
        }
    }

    //友盟
    [Serializable]
    public class UMengGASDKInfo : GASDKInfo
    {
        public string appid_Android;
        public string channelid;
        public bool enableLog;
        public bool enableDPlus;

        public UMengGASDKInfo() : base(GASDKEnum.UMengGASDKInfo, false)
        {
            AvailablePlatform = (int)(PlatformEnum.Android | PlatformEnum.iOS);
            AvailableType = SDKTypeEnum.Release;
        }
    }
}
