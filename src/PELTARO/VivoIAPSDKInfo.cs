/*
 * Serializable Android SDK entry of Normal type; all three of its string settings carry the data
 * attribute.
 */
using System;

namespace PELTARO
{
    //Vivo
    [Serializable]
    [PELTAROAndroidSDK("com.peltaro.vivo.VivoApplication")]
    public class VivoIAPSDKInfo : IAPSDKInfo
    {
        [PELTAROAndroidSDKData]
        public string STORE_ID;
        [PELTAROAndroidSDKData]
        public string APP_ID;
        [PELTAROAndroidSDKData]
        public string SIGN_KEY;
        /// <summary>
        /// Runs after the base constructor, so these values override any platform or type the base
        /// set.
        /// </summary>
        public VivoIAPSDKInfo() : base(IAPSDKEnum.VivoIAPSDKInfo)
        {
            AvailablePlatform = (int)IAPSDKPlatform.Android;
            AvailableType = (int)IAPSDKType.Normal;
        }
    }

}
