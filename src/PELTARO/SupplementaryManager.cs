using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;

using Beebyte.Obfuscator;

using PELTARO;


namespace PELTARO
{
    [Serializable]
    [MacroDependency("LOG_CISSUPPLY")]
    public class SupplementaryManager : BaseManager<SupplementaryManager, SupplementarySDKInfo, SupplementarySDKEnum>
    {
        private const string LOG_MACRO = "LOG_CISSUPPLY";

        public void Init(Hashtable args, Action<SupplementarySDKInfo, ResultEnum, Hashtable> callback)
        {
            base.Init(args, callback);
        }

        [System.Diagnostics.Conditional("LOG_CISSUPPLY")]
        static public void Log(object info)
        {
        }
        public void Update()
        {
            DispatchCall("Update_");
        }

        /// <summary>
        /// PELTARO: INITIALIZATION OF ADJUST.
        /// </summary>
        /// <param name="arg">Argument.</param>
        /// <param name="callback">Callback.</param>
        private void Init_AdjustSupplementarySDKInfo(Hashtable arg, Action <SupplementarySDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        #region INTERFACE for Acquiring SDKInfo
        #region Dummy
        private void Init_DummySupplementarySDKInfo(Hashtable args, Action<SupplementarySDKInfo, ResultEnum, Hashtable> callback)
        {
            if (callback != null)
            {
                callback(GetSDKInfo(SupplementarySDKEnum.DummySupplementarySDKInfo), ResultEnum.Ok, null);
            }
        }
        #endregion

        #region Facebook Advertising
        private void Init_FacebookAdvertisingSupplementarySDKInfo(Hashtable arg, Action<SupplementarySDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        #endregion

        #region ImagePicker
        private void Init_ImagePickerSupplementarySDKInfo(Hashtable arg, Action<SupplementarySDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        private static Action<string, string, Texture2D, string> _imagePickerCallback = null;

        /// <summary>
        /// PELTARO: External API to pick an image from the device gallery.
        /// </summary>
        /// <param name="callback">Callback.</param>
        public static void BrowseImage(Action<string, string, Texture2D, string> callback)
        {

        }


        #endregion

        #region LocalNotification
        private void Init_LocalNotificationSupplementarySDKInfo(Hashtable args, Action<SupplementarySDKInfo, ResultEnum, Hashtable> callback)
        {
        }
        #endregion

        #region LocaleInfo
        private void Init_LocaleInfoSupplementarySDKInfo(Hashtable args, Action<SupplementarySDKInfo, ResultEnum, Hashtable> callback)
        {
            bool success = SingletonClass<LocaleInfo>.instance.Init();

            if (callback != null)
            {
                callback(GetSDKInfo(SupplementarySDKEnum.LocaleInfoSupplementarySDKInfo), success ? ResultEnum.Ok : ResultEnum.Failed, null);
            }
        }
        #endregion

        #region QRLaunch
        private void Init_QRLaunchSupplementarySDKInfo(Hashtable args, Action<SupplementarySDKInfo, ResultEnum, Hashtable> callback)
        {
        }
        #endregion

        #region QRScanLite
        private void Init_QRScanLiteSupplementarySDKInfo(Hashtable args, Action<SupplementarySDKInfo, ResultEnum, Hashtable> callback)
        {
        }
        void Update_QRScanLiteSupplementarySDKInfo()
        {
        }

        protected override void OnApplicationQuit()
        {
        }


        /// <summary>
        /// Start Camera QR-Scan via external DLL
        /// </summary>
        /// <param name="callback"></param>
        public void StartQRLiteScan(Action<string, string> callback, int w = 512, int h = 512)
        {
        }

        /// <summary>
        /// Stop Camera QR-Scan via external DLL
        /// </summary>
        public void StopQRLiteScan(bool destroy = false)
        {
        }

        /// <summary>
        /// Decode QRCode by given Texture2D.
        /// </summary>
        /// <param name="texture"></param>
        /// <returns></returns>
        public string DecodeQR(Texture2D texture)
        {
            return string.Empty;
        }
        #endregion

        #region QRScan
        private void Init_QRScanSupplementarySDKInfo(Hashtable args, Action<SupplementarySDKInfo, ResultEnum, Hashtable> callback)
        {
        }


        public WebCamTexture camTexture;
        GameObject arcamera;
        private int cimageW;
        private int cimageH;

        public event Action<int, int> onCameraImageSizeChanged;

        Action<string, string> _callback;
        public void StartQRScan(Action<string, string> callback, RenderTexture rtexture = null)
        {
        }

        public void FlashLightEnable(bool enable)
        {
        }

        public void StopQRScan(bool destroy = false)
        {
        }

        #endregion

        #region Rating
        private void Init_RatingSupplementarySDKInfo(Hashtable arg, Action<SupplementarySDKInfo, ResultEnum, Hashtable> callback)
        {
            if (callback != null)
            {
                callback(GetSDKInfo(SupplementarySDKEnum.RatingSupplementarySDKInfo), ResultEnum.Ok, null);
            }
        }
        #endregion

        #region SaveImage
        private void Init_SaveImageSupplementarySDKInfo(Hashtable args, Action<SupplementarySDKInfo, ResultEnum, Hashtable> callback)
        {
            if (callback != null)
            {
                callback(GetSDKInfo(SupplementarySDKEnum.SaveImageSupplementarySDKInfo), ResultEnum.Ok, null);
            }
        }

        public enum PELTAROImageType { JPG, PNG };

        /// <summary>
        /// Save image Texture2D to device gallery.
        /// </summary>
        /// <param name="tex2D">Tex2 d.</param>
        /// <param name="filename">Filename.</param>
        /// <param name="imgType">Image type. JPG or PNG</param>
        /// <param name="surfix">If set to <c>true</c> surfix.</param>
        public static void SaveImageToGallery(Texture2D tex2D, string filename, PELTAROImageType imgType, bool surfix = true, Action<string> successcallback = null, Action<string> failedcallback = null)
        {
        }

        /// <summary>
        /// For error callback.
        /// </summary>
        /// <param name="message">Message.</param>
        static void onErrorCallback(string message)
        {
        }

        /// <summary>
        /// For success callback.
        /// </summary>
        /// <param name="message">Message.</param>
        static void onSuccessCallback(string message)
        {
        }
        #endregion

        #region Tapjoy
        private void Init_TapjoySupplementarySDKInfo(Hashtable arg, Action<SupplementarySDKInfo, ResultEnum, Hashtable> callback)
        {
        }
        #endregion

        #region UGUI DialogBox
        /// <summary>
        /// PELTARO: Initialize the module.
        /// </summary>
        /// <param name="args">Arguments.</param>
        /// <param name="callback">Callback.</param>
        private void Init_UGUIDialogBoxSupplementarySDKInfo(Hashtable args, Action<SupplementarySDKInfo, ResultEnum, Hashtable> callback)
        {
            if (callback != null)
            {
                callback(GetSDKInfo(SupplementarySDKEnum.UGUIDialogBoxSupplementarySDKInfo), ResultEnum.Ok, null);
            }
        }

        public static void ShowMessageBox(string message, string title = null, Action<DialogResult> onFinished = null, MessageBoxButtons buttons = MessageBoxButtons.OK)
        {
        }

        public static void ShowMenuBox(IEnumerable<string> options, IEnumerable<UnityAction> actions, string title = "")
        {
        }
        #endregion
        #endregion
    }
}
