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
            _imagePickerCallback = callback;
#if UNITY_ANDROID && !UNITY_EDITOR
            new AndroidJavaClass("com.peltaro.supplementary.ImagePicker").CallStatic("BrowseImage");
#endif
        }

        [PELTARONativeCallback]
        [SkipRename]
        private void ImagePickerHandler(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                _imagePickerCallback("ERROR", "no image picked", null, null);
                return;
            }
            Texture2D texture = new Texture2D(1, 1);
            texture.LoadImage(System.IO.File.ReadAllBytes(path));
            _imagePickerCallback("OK", path, texture, "0");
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
            if (_callback == null || camTexture == null || !camTexture.isPlaying)
            {
                return;
            }
            string qrtext = DecodeQR(camTexture.GetPixels32(), camTexture.width, camTexture.height);
            if (!string.IsNullOrEmpty(qrtext))
            {
                Action<string, string> callback = _callback;
                StopQRLiteScan();
                callback("OK", qrtext);
            }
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
            _callback = callback;
            if (camTexture == null)
            {
                camTexture = new WebCamTexture(w, h);
            }
            camTexture.Play();
        }

        /// <summary>
        /// Stop Camera QR-Scan via external DLL
        /// </summary>
        public void StopQRLiteScan(bool destroy = false)
        {
            _callback = null;
            if (camTexture != null)
            {
                camTexture.Stop();
                if (destroy)
                {
                    Destroy(camTexture);
                    camTexture = null;
                }
            }
        }

        /// <summary>
        /// Decode QRCode by given Texture2D.
        /// </summary>
        /// <param name="texture"></param>
        /// <returns></returns>
        public string DecodeQR(Texture2D texture)
        {
            return DecodeQR(texture.GetPixels32(), texture.width, texture.height);
        }

        private static string DecodeQR(Color32[] pixels, int w, int h)
        {
            byte[] rgba = new byte[w * h * 4];
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    Color32 c = pixels[(h - 1 - y) * w + x]; // Unity's rows start at the bottom
                    int i = (y * w + x) * 4;
                    rgba[i] = c.r;
                    rgba[i + 1] = c.g;
                    rgba[i + 2] = c.b;
                    rgba[i + 3] = c.a;
                }
            }
            ZXing.BarcodeReaderGeneric reader = new ZXing.BarcodeReaderGeneric();
            reader.Options.PossibleFormats = new List<ZXing.BarcodeFormat> { ZXing.BarcodeFormat.QR_CODE };
            ZXing.Result result = reader.Decode(rgba, w, h, ZXing.RGBLuminanceSource.BitmapFormat.RGBA32);
            return result == null ? string.Empty : result.Text;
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
