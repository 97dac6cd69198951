/*
 * Static identity data for the IAP module: a name, two path strings and two numeric project ids,
 * plus a Version field annotated with one Version attribute per release. The attributes run in
 * ascending order and the field holds the same string as the last of them, so adding a release
 * means appending an attribute and updating the field together.
 */
using System;

namespace PELTARO
{
    /// <summary>
    /// internal limits these values to the declaring assembly.
    /// </summary>
    internal class PELTAROModuleIAP
    {
        /// <summary>
        /// These are static readonly fields rather than constants, so callers read them at run time
        /// instead of having the values copied in at compile time.
        /// </summary>
        public static readonly string ModuleName = "IAP";
        public static readonly string GitPath = "PELTARO_IAPManager";
        public static readonly string GitPathSDK = "PELTARO_IAPManagerSDKs";
        public static readonly int ProjectId = 36;
        public static readonly int ProjectIdSDK = 32;

        /// <summary>
        /// Each attribute takes a version string, an integer, and one or more description strings;
        /// entries such as 0.5.3 and 0.6.4 pass several descriptions.
        /// </summary>
        [Version("0.5.0", 20171114, "first version")]
        [Version("0.5.1", 20171127, "Change http request to PELTAROHttpRequest class.")]
        [Version("0.5.2", 20171213, "Add Subscription support on iOS platform.")]
        [Version("0.5.3", 20171215, "Add try catch in PELTAROHttpReq callback code.", "Add Unity2017IAPSDKInfo for Unity2017 and above version.")]
        [Version("0.5.4", 20180105, "Add function: Merge PELTARO product info list into Apple/Google product info list.")]
        [Version("0.6.0", 20180108, "0.6.0 Releae, Login and IAP online game support.")]
        [Version("0.6.1", 20180110, "0.6.1 Add QueryAllDetails API.")]
        [Version("0.6.2", 20180112, "0.6.2 Add RestorePurchase API.")]
        [Version("0.6.3", 20180113, "0.6.3 Update UnityIAP SDK.")]
        [Version("0.6.4", 20180116, "Add YSDK LoginSDK", "Add HuaWei LoginSDK", "Add UCOL LoginSDK", "Add XiaoMi LoginSDK", "Add Oppo LoginSDK")]
        [Version("0.6.5", 20180117, "0.6.5 Add 'displayPrice' back to moreinfo dictionary.")]
        [Version("0.6.6", 20180129, "0.6.6 Add 'merchantName' to HuaWei platform.")]
        [Version("0.6.7", 20180130, "0.6.7 Remove UC callback on client side", "Remove test text in 4399 channel sdk.")]
        [Version("0.6.8", 20180202, "0.6.8 Add TapTap IAB, only for taptap non-consumable")]
        [Version("0.6.9", 20180205, "0.6.9 Fix TapTap IAB bug")]
        [Version("0.6.10", 20180207, "0.6.10 Add UpdateClientID function", "Add default _url in IAPVerifier class")]
        [Version("0.6.11", 20180211, "0.6.11 Add a new override BuyItem function just for UnityIAP now, this reelase is temp, we sould not use it.")]
        [Version("0.6.15", 20180212, "0.6.15 Change PerchaseItem API callback argument.")]
        [Version("0.6.16", 20180213, "0.6.16 Shutdown IAPLogger by default.", "Update UnityIAP to 1.16. Support In-App promotion.", "Do QueryAllProcess first in RestorePurchase function.")]
        [Version("0.6.17", 20180302, "0.6.17 Update UnityIAP to 1.17.0.", "!!add dual dns parser!!.")]
        [Version("0.6.18", 20180307, "0.6.18 Fix UnityIAP compile bug on Android platform.")]
        [Version("0.6.19", 20180313, "Fix UnityIAP compiled symbol ambiguity with fucking none namespace project.")]
        [Version("0.6.20", 20180319, "Add Bilibili IAP SDK.")]
        public static readonly string Version = "0.6.20";
    }
}
