/*
 * Serializable descriptors for hot update SDKs, each inactive by default: the Dummy one targets
 * the Unity platform, and the LeBian one targets Android and carries MainChId and LeBianVersion,
 * the latter returned by HotUpdateManager.GetVersion.
 */
using UnityEngine;

namespace PELTARO
{
    [System.Serializable]
    public class HotUpdateSDKInfo : BaseSDKInfo<HotUpdateSDKEnum>
    {
        /// <summary>
        /// Subclasses set AvailablePlatform and AvailableType in their own constructors after this
        /// base call.
        /// </summary>
        public HotUpdateSDKInfo(HotUpdateSDKEnum sdkenum, bool active = false)
            : base(sdkenum, active)
        {
        }
    }

    [System.Serializable]
    public class DummyHotUpdateSDKInfo : HotUpdateSDKInfo
    {

        public DummyHotUpdateSDKInfo()
            : base(HotUpdateSDKEnum.DummyHotUpdateSDKInfo, false)
        {
            this.AvailablePlatform = (int)PlatformEnum.Unity;
            this.AvailableType = SDKTypeEnum.Release;
        }


    }

    [System.Serializable]
    public class LeBianHotUpdateSDKInfo : HotUpdateSDKInfo
    {
        public string MainChId;
        public string LeBianVersion;

        public LeBianHotUpdateSDKInfo() :
            base(HotUpdateSDKEnum.LeBianHotUpdateSDKInfo, false)
        {
            this.AvailablePlatform = (int)PlatformEnum.Android;
            this.AvailableType = SDKTypeEnum.Release;
        }
    }
}
