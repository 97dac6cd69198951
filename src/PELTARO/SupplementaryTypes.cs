/*
 * Lists the supplementary SDK kinds and defines the QR launch SDK info for release builds on iOS
 * and Android. It also declares single-value message box button and dialog result enums.
 */
using System;

namespace PELTARO
{
    public enum SupplementarySDKEnum
    {
        DummySupplementarySDKInfo,
        ImagePickerSupplementarySDKInfo,
        LocaleInfoSupplementarySDKInfo,
        LocalNotificationSupplementarySDKInfo,
        QRLaunchSupplementarySDKInfo,
        QRScanLiteSupplementarySDKInfo,
        RatingSupplementarySDKInfo,
        SaveImageSupplementarySDKInfo,
        TapjoySupplementarySDKInfo,
        UGUIDialogBoxSupplementarySDKInfo
    }

    /// <summary>
    /// QR launch: the app is opened from a QR code whose text starts with launchURL.
    /// </summary>
    [Serializable]
    public class QRLaunchSupplementarySDKInfo : SupplementarySDKInfo
    {
        public string launchURL;

        public QRLaunchSupplementarySDKInfo()
            : base(SupplementarySDKEnum.QRLaunchSupplementarySDKInfo, false)
        {
            // 3 is iOS (1) or Android (2) as PlatformEnum flags.
            AvailablePlatform = 3;
            AvailableType = SDKTypeEnum.Release;
        }
    }

    public enum MessageBoxButtons
    {
        OK
    }

    public enum DialogResult
    {
        OK
    }
}
