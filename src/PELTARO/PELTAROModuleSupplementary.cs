/*
 * Declares static metadata for the Supplementary module: its name, two path strings, two project
 * ids, and a version string. Version attributes on that string record each release with its notes.
 */
using System;

using UnityEngine;

using PELTARO;

namespace PELTARO
{
    internal class PELTAROModuleSupplementary
    {
        public static readonly string ModuleName = "Supplementary";
        public static readonly string GitPath = "PELTARO_SupplementaryManager";
        public static readonly string GitPathSDK = "PELTARO_SupplementaryManagerSDKs";
        public static readonly int ProjectId = 83;
        public static readonly int ProjectIdSDK = 84;

        /// <summary>
        /// The field's value matches the version in the last attribute below, so a new entry and
        /// this string change together to keep the history and the reported version in step.
        /// </summary>
        [Version("0.5.0", 20171116, "no description")]
        [Version("0.5.1", 20171212,
            "Add missing local-notification obj-c files.")]
        [Version("0.6.0", 20180108,
            "0.6.0 Releae, Login and IAP online game support.")]
        [Version("0.6.1", 20180117,
            "0.6.1 Add QRLiteScan.")]
        [Version("0.6.2", 20180126,
            "0.6.2 Add DecodeQR API inQRLiteScan.",
            "Update sample scene.")]
        [Version("0.6.3", 20180201,
            "0.6.3 Add 'NGUI Dialog Box' and 'Save Image'.")]
        [Version("0.6.4", 20180206,
            "Change localnotification directory hierarchy for windows path length limitation issue.")]
        [Version("0.6.5", 20180226,
            "Supplementary add Tapjoy.")]
        [Version("0.6.6", 20180320,
            "Supplementary add Adjust.")]
        public static readonly string Version = "0.6.6";
    }
}
