/*
 * Holds static metadata for the anticrack module and resolves the game channel once per app
 * domain. The channel name is read from the runtime config database under the AutoBuild section
 * and is parsed into a GameChannel value by the static constructor, so every later caller reads
 * the same cached value.
 */
using System;
using System.Text;

namespace PELTARO
{
    internal class PELTAROModuleAnticrack
    {
        public static readonly string ModuleName = "Anticrack";
        public static readonly string GitPath = "PELTARO_AnticrackManager";
        public static readonly string GitPathSDK = "PELTARO_AnticrackManagerSDKs";
        public static readonly int ProjectId = 87;
        public static readonly int ProjectIdSDK = 88;

        /// <summary>
        /// The attribute can be applied several times, so each release gets its own entry on the
        /// Version field.
        /// </summary>
        [Version("0.5.0", 20171116, "no description")]
        [Version("0.6.0", 20180108, "0.6.0 Releae, Login and IAP online game support.")]
        [Version("0.6.1", 20180108, "0.6.1 TapTap SDK update.")]
        [Version("0.6.15", 20180212, "0.6.15 UC Dependency change position.")]
        public static readonly string Version = "0.6.15";
    }

    public class GameChannelManager : SingletonClass<GameChannelManager>
    {
        static GameChannelManager()
        {
            // Enum.Parse is case-sensitive and throws if the stored text is not a GameChannel
            // member name. The exception surfaces as a TypeInitializationException when the type
            // is first used. "iOS" is passed as the third argument to the config lookup.
            currentChannel = (GameChannel)Enum.Parse(typeof(GameChannel), PELTAROCommonConfigDatabaseRuntime.GetString("AutoBuild", "GameChannel", "iOS"));
        }

        public static GameChannel currentChannel;

        public static GameChannel GetChannel()
        {
            return currentChannel;
        }

    }
}
