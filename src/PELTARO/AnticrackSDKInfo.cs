/*
 * Declares the kinds of anti-crack SDK and their serializable infos. Each concrete info passes its
 * own enum member to the base with active false, and limits itself to Android release builds.
 */
using System;
using Beebyte.Obfuscator;

namespace PELTARO
{
    /// <summary>
    /// AnticrackManager names its per-SDK methods with these members as suffixes, for example
    /// Init_UCAnticrackSDKInfo, so keep the names and the methods in step.
    /// </summary>
    public enum AnticrackSDKEnum
    {
        GooglePlayAnticrackSDKInfo,
        UCAnticrackSDKInfo
    }

    [Serializable]
    [Skip]
    public class AnticrackSDKInfo : BaseSDKInfo<AnticrackSDKEnum>
    {
        /// <summary>
        /// active defaults to false, so an info starts inactive unless a caller sets it.
        /// </summary>
        public AnticrackSDKInfo(AnticrackSDKEnum sdkenum, bool active = false)
            : base(sdkenum, active)
        {
        }
    }

    //Google Play licensing
    [Serializable]
    public class GooglePlayAnticrackSDKInfo : AnticrackSDKInfo
    {
        public string publicKey;

        public GooglePlayAnticrackSDKInfo() : base(AnticrackSDKEnum.GooglePlayAnticrackSDKInfo, false)
        {
            AvailablePlatform = (int)PlatformEnum.Android;
            AvailableType = SDKTypeEnum.Release;
        }
    }

    //UC
    [Serializable]
    public class UCAnticrackSDKInfo : AnticrackSDKInfo
    {
        public UCAnticrackSDKInfo() : base(AnticrackSDKEnum.UCAnticrackSDKInfo, false)
        {
            AvailablePlatform = (int)PlatformEnum.Android;
            AvailableType = SDKTypeEnum.Release;
        }
    }
}
