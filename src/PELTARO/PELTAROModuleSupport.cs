/*
 * Holds static, read-only metadata for a module: a name, two path strings, two integer ids and a
 * version string. The version string carries the whole release history as a stack of
 * VersionAttribute entries placed directly above it, one per release, running from 0.5.0 up to
 * 0.6.32. The field's value and the newest attribute must name the same version. The history is
 * readable at runtime only through reflection on that field.
 */
using System;

namespace PELTARO
{
    /// <summary>
    /// Internal, so only code in the same assembly can read these values; every member is static,
    /// so callers use the type name and no instance is needed.
    /// </summary>
    internal class PELTAROModuleSupport {
        /// <summary>
        /// Module label; like every field here it is static readonly, so it is assigned once when
        /// the type initializes and cannot be reassigned afterward.
        /// </summary>
        public static readonly string ModuleName = "Support";
        /// <summary>
        /// Path string for the module itself, kept separate from the SDK-suffixed path below, so
        /// the two must not be swapped.
        /// </summary>
        public static readonly string GitPath = "PELTARO_Support";
        public static readonly string GitPathSDK = "CommonSDKs";
        /// <summary>
        /// Integer id used as it stands; the SDK-suffixed sibling holds a different value (29 here,
        /// 28 there), so mixing them up points at a different target.
        /// </summary>
        public static readonly int ProjectId = 29;
        public static readonly int ProjectIdSDK = 28;

		/// <summary>
		/// Every VersionAttribute in this stack attaches to the Version field declared after the
		/// last one, so the changelog travels with that field. Stacking several on one member only
		/// compiles if the attribute type allows multiple uses. Each entry passes a version string,
		/// an integer, a headline, and a string array of further notes, which may be empty. Entries
		/// run in ascending version order, for example 0.6.9 then 0.6.10, comparing the last part
		/// as a number, not as text. To add a release, append an attribute at the bottom and set
		/// Version to the same string, otherwise the field and its newest attribute disagree. Note
		/// strings carry mixed leading markers (a dash, an underscore or none), and some headlines
		/// start with a dash too. Anything that formats them cannot assume a fixed prefix.
		/// </summary>
		[VersionAttribute("0.5.0", 20171114, "first version", new string[]{
		})]
		[VersionAttribute("0.5.1", 20171116, "shrink CommonSDKs size", new string[]{
			"- remove CatHospital sdk",
			"- remove EggXEgg sdk",
			"- add doc generator"
		})]
		[VersionAttribute("0.5.2", 20171117, "- fix TrackingID on UnityEditor", new string[]{
			"- add PELTAROHttpRequest class",
			"- release CISCI"
		})]
		[VersionAttribute("0.5.3", 20171117, "- fix PELTAROHttpRequest by using Delegater.LogEvent", new string[]{
			"- fix PELTARO version"
		})]
		[VersionAttribute("0.5.4", 20171129, "- Adjust PELTARO_Frameworks menu order", new string[]{
			"- DevEnvInfo method update, now can get manager's version while git is not available",
			"- Change ServiceHelper.Init argument name from _usertoken to _usersession.",
			"- Add Delegator warning message while handler is null."
		})]

		[VersionAttribute("0.5.5", 20171130, "- Check new channel name, repleace '-' with '_' ", new string[]{
			"- Also delete according subfolder while delete channel in autobuildconfig.",
			"- Sending all channel names to server while upload AutoBuildConfig.zip file.",
			"- put 'pinInProject' configure to new separate file.",
			"- ignore 'PELTARO_ProjectRelated','PELTARO_AutoBuildConfig','cistempdownload','AutoBuild' folders in git system.",
			"- Add GameCenterManager to AutoBuildBaseRawTemplate"
		})]

		[VersionAttribute("0.5.6", 20171201, "- Delegater add AnalyticsExtraDelegate for AnalyticsManager new function 'LogEventWithDataPlusExtra'", new string[]{
			"- PELTAROHttpRequest send more error info to analytics when 'Failed' status happened."
		})]

		[VersionAttribute("0.5.7", 20171205, "- Add and modified functions for CI process.", new string[]{
			"- PELTARO.CI integration.",
			"- Delegater fix confliction with PELTARO_Copra.",
			"_ Add PELTAROHttpRequest analytics report system.(Which will report a PELTAROHttpRequest call sequence to server)",
			"- Make PELTARO_Frameworks menu order right"
		})]

		[VersionAttribute("0.5.8", 20171215, "- Update MacroTool", new string[]{
			"- FrameworkConfig Init set callback function at first time.",
			"- Add UniWeb.instance don't destroy on load.",
			"- update PELTARO.CIRunner.dll",
			"- Update framework release log generator, fix bug of framework-ReleaseTool.",
			"- Add try catch in PELTAROHttpReq callback code..",
			"- Remove legacy CI scripts.",
			"- Fix MacroTool API calls overridden by GUI toggle status.",
			"- Update GitHelper.",

			})]

		[VersionAttribute("0.5.9", 20171221, "GitHelper add Checkout method.", new string[]{
			"GitIgnore CI log files.",
			"ConfigureService add 'default' channel for fallback situation",
			"Fix Xcode InfoPlist.string pbxproject process.",
			"Add PELTARO.RemoteConsole",
			})]

		[VersionAttribute("0.6.0", 20180108, "Using bundle id as autobuild folder name instead of using product name.", new string[]{
			"0.6.0 Releae, Login and IAP online game support.",
			})]
		
		[VersionAttribute("0.6.1", 20180109, "delete PELTARO_AutobuildConfig.zip before download and upload", new string[]{
			"Add HuaWei Common SDK",
			"Add UCOL Common SDK",
			})]
		[VersionAttribute("0.6.2", 20180117, "Add iOS StatusBar config.", new string[]{
			"Update CommonSDK heyzp_Vungle to 5.3.2",
			})]
		[VersionAttribute("0.6.3", 20180123, "Remove sensitive logs on native platform.", new string[]{
			"Fix autobuild sync bug.",
			"Add devtool.filegenerator.",
			})]
		[VersionAttribute("0.6.4", 20180125, "Autobuild Android il2cpp support.", new string[]{
			})]
		[VersionAttribute("0.6.5", 20180129, "Add merchantName to HuaWei platform.", new string[]{
			"Huawei common SDK addd checkUpgrade call",
			"Autobuild pipeline add packing jar support.",
			})]
		[VersionAttribute("0.6.6", 20180131, "Update Xiaomi SDK jar file.", new string[]{
			"SingletonClass add protection for thread safety.",
			})]
		[VersionAttribute("0.6.7", 20180201, "Modify Assignment url address.", new string[]{
			})]
		[VersionAttribute("0.6.8", 20180202, "Update TapTap SDK.", new string[]{
			})]
		[VersionAttribute("0.6.9", 20180206, "Fix batch build bug.", new string[]{
			"Fix AutoBuild config window bugs.",
			})]
		[VersionAttribute("0.6.10", 20180207, "Add QuitingGame class, first SDK using this function is UCOL.", new string[]{
			"Add ExitGame function in OppoOL and XiaoMi SDK.\"",
			})]
		[VersionAttribute("0.6.11", 20180207, "PELTAROAppController.mm add protocol invoke protection.", new string[]{
			"Fix UCOL java event receiver.",
			})]
		[VersionAttribute("0.6.12", 20180209, "PELTAROXcodeTool add buildsettings link flag configuration.", new string[]{
			"iOS appname localization add Korea support.",
			})]
		[VersionAttribute("0.6.13", 20180209, "Remove GetAssignment clientid check.", new string[]{
			})]
		[VersionAttribute("0.6.14", 20180211, "Update BaseManager and AutoBuildTemplate.", new string[]{
			})]
		[VersionAttribute("0.6.15", 20180212, "UC CommonSDK change position(from Tools folder to Shared folder).", new string[]{
			})]
		[VersionAttribute("0.6.16", 20180224, "Add PELTAROFramework.Log for none manager logger output.", new string[]{
			"AutoBuild pipeline emove Unity Splash Logo.",
			})]
		[VersionAttribute("0.6.17", 20180228, "Fix FrameworkConfig.", new string[]{
			})]
		[VersionAttribute("0.6.18", 20180301, "Add DNS Detector.", new string[]{
			})]
		[VersionAttribute("0.6.19", 20180306, "Fix DNS Detector with Unity5.", new string[]{
			"Fix iOS Launchimage settings",
			})]
		[VersionAttribute("0.6.20", 20180311, "Update Wechat Manager", new string[]{
			})]
		[VersionAttribute("0.6.21", 20180313, "PELTAROHttpReq add extra url info to GA", new string[]{
			"PersistentService, NotificationService and RedeemService add dual DNS support.",
			})]
		[VersionAttribute("0.6.22", 20180316, "Add 'DEVICEID' to PELTAROHttpReq header.", new string[]{
			"Add Delegater report to PersistentService.",
			})]
		[VersionAttribute("0.6.23", 20180319, "PELTAROPortal use portalconsole.studio-b.example url.", new string[]{
			})]
		[VersionAttribute("0.6.24", 20180320, "Add Adjust to CommonSDK.", new string[]{
			})]
		[VersionAttribute("0.6.25", 20180322, "Fix YSDK android manifest process.", new string[]{
			})]
		[VersionAttribute("0.6.26", 20180329, "Update YSDK.", new string[]{})]
		[VersionAttribute("0.6.27", 20180402, "Add GetiOSIDFV api.", new string[]{})]
		[VersionAttribute("0.6.28", 20180404, "Change get config timeout from 10 to 60.", new string[]{
			"Add studio-a.example and studio-b.example dual dns."
			})]
		[VersionAttribute("0.6.29", 20180413, "Add AdditionInfo to ServiceHelper.Header struct.", new string[]{})]
		[VersionAttribute("0.6.30", 20180424, "Add AdPlatform and ABTesting info into header struct.", new string[]{
			"Add AnalyticsABTestingReport system delegater."
			})]
			
		[VersionAttribute("0.6.31", 20180425, "Support GA exception channel.", new string[]{})]
		[VersionAttribute("0.6.32", 20180426, "Update android support aar to 25.3.1", new string[]{})]




		public static readonly string Version = "0.6.32";
    }
}
