/*
 * Static identity data for the GameCenter module: its name, two path strings and two numeric
 * project ids, plus a Version field holding the same string as its single Version attribute.
 */
using System;

namespace PELTARO
{
    internal class PELTAROModuleGameCenter
    {
        public static readonly string ModuleName = "GameCenter";
        public static readonly string GitPath = "PELTARO_GameCenterManager";
        public static readonly string GitPathSDK = "PELTARO_GameCenterManagerSDKs";
        public static readonly int ProjectId = 97;
        public static readonly int ProjectIdSDK = 98;

        [Version("0.5.1", 20171127, "add GameCenterManager basis")]
        public static readonly string Version = "0.5.1";
    }
}
