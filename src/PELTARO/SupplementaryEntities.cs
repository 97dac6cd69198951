/*
 * Declares the serializable descriptor records for the supplementary features, each tied to one
 * SupplementarySDKEnum value. Every subclass passes its own enum value and an inactive flag to the
 * base constructor, then sets AvailablePlatform to 3 and AvailableType to Release. Each class name
 * repeats its enum member, and SupplementaryManager has an Init_ method with each of these names
 * as its suffix.
 */
using System;

using Beebyte.Obfuscator;
using PELTARO;

// NGUI Dialog Box
using UnityEngine.Events;

// Save to Gallery

// QR LITE
using UnityEngine;


namespace PELTARO
{
    /// <summary>
    /// Base for every descriptor here; active defaults to false when a caller omits it.
    /// </summary>
    [Serializable]
    [Skip]
    public class SupplementarySDKInfo : BaseSDKInfo<SupplementarySDKEnum>
    {
        public SupplementarySDKInfo(SupplementarySDKEnum sdkenum, bool active = false)
            : base(sdkenum, active)
        {
        }
    }

    [Serializable]
    public class DummySupplementarySDKInfo : SupplementarySDKInfo
    {
        /// <summary>
        /// Its manager init reports Ok at once with this descriptor, with no other setup.
        /// </summary>
        public DummySupplementarySDKInfo()
            : base(SupplementarySDKEnum.DummySupplementarySDKInfo, false)
        {
            AvailablePlatform = 3;
            AvailableType = SDKTypeEnum.Release;
        }
    }

    [Serializable]
    public class LocaleInfoSupplementarySDKInfo : SupplementarySDKInfo
    {
        /// <summary>
        /// The manager reports Ok or Failed for this descriptor from the result of LocaleInfo.Init.
        /// </summary>
        public LocaleInfoSupplementarySDKInfo()
            : base(SupplementarySDKEnum.LocaleInfoSupplementarySDKInfo, false)
        {
            AvailablePlatform = 3;
            AvailableType = SDKTypeEnum.Release;
        }
    }

    [Serializable]
    public class ImagePickerSupplementarySDKInfo : SupplementarySDKInfo
    {
        /// <summary>
        /// Picking itself runs through SupplementaryManager.BrowseImage, which answers through a
        /// static callback.
        /// </summary>
        public ImagePickerSupplementarySDKInfo()
            : base(SupplementarySDKEnum.ImagePickerSupplementarySDKInfo, false)
        {
            AvailablePlatform = 3;
            AvailableType = SDKTypeEnum.Release;
        }
    }

    [Serializable]
    public class LocalNotificationSupplementarySDKInfo : SupplementarySDKInfo
    {
        public LocalNotificationSupplementarySDKInfo()
            : base(SupplementarySDKEnum.LocalNotificationSupplementarySDKInfo, false)
        {
            AvailablePlatform = 3;
            AvailableType = SDKTypeEnum.Release;
        }
    }

    [Serializable]
    public class QRScanLiteSupplementarySDKInfo : SupplementarySDKInfo
    {
        /// <summary>
        /// Scanning runs through SupplementaryManager.StartQRLiteScan, which decodes camera frames
        /// while the camera plays.
        /// </summary>
        public QRScanLiteSupplementarySDKInfo() : base(SupplementarySDKEnum.QRScanLiteSupplementarySDKInfo, false)
        {
            AvailablePlatform = 3;
            AvailableType = SDKTypeEnum.Release;
        }
    }

    /// <summary>
    /// NGUI Dialog Box
    /// </summary>
    [Serializable]
    public class UGUIDialogBoxSupplementarySDKInfo : SupplementarySDKInfo
    {
        public UGUIDialogBoxSupplementarySDKInfo()
            : base(SupplementarySDKEnum.UGUIDialogBoxSupplementarySDKInfo, false)
        {
            AvailablePlatform = 3;
            AvailableType = SDKTypeEnum.Release;
        }
    }

    [Serializable]
    public class SaveImageSupplementarySDKInfo : SupplementarySDKInfo
    {
        public SaveImageSupplementarySDKInfo() : base(SupplementarySDKEnum.SaveImageSupplementarySDKInfo, false)
        {
            AvailablePlatform = 3;
            AvailableType = SDKTypeEnum.Release;
        }
    }


    [Serializable]
    public class TapjoySupplementarySDKInfo : SupplementarySDKInfo
    {
        /// <summary>
        /// The only descriptor with extra serialized settings: a key per platform and a debug flag.
        /// </summary>
        public string iOSSDKKey;
        public string AndroidSDKKey;
        public bool DebugMode;

        public TapjoySupplementarySDKInfo() : base(SupplementarySDKEnum.TapjoySupplementarySDKInfo, false)
        {
            AvailablePlatform = 3;
            AvailableType = SDKTypeEnum.Release;
        }
    }
}
