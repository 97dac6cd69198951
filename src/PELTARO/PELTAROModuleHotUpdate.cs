/*
 * Static identity data for the HotUpdate module; the Version attributes list its releases in
 * ascending order, and the Version field equals the newest entry, 0.6.0.
 */
using System;

namespace PELTARO
{
    internal class PELTAROModuleHotUpdate
    {
        public static readonly string ModuleName = "HotUpdate";
        public static readonly string GitPath = "PELTARO_HotUpdateManager";
        public static readonly string GitPathSDK = "PELTARO_HotUpdateManagerSDKs";
        public static readonly int ProjectId = 48;
        public static readonly int ProjectIdSDK = 47;

        [Version("0.5.0", 20171116, "no description")]
        [Version("0.6.0", 20180108, "0.6.0 Releae, Login and IAP online game support.")]
        public static readonly string Version = "0.6.0";
    }
}
