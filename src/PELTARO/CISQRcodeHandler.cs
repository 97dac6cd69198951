using System;

using Beebyte.Obfuscator;
using UnityEngine;

namespace PELTARO
{
    [CISiOSSDK("QRcodeHandlerAppController")]
    [PELTAROCommonConfig("QRcodeEnable", 1, "PELTARO Extension", CommonConfigType.RuntimeConfig)]
    public class CISQRcodeHandler : SingletonMonoBehaviourClass<CISQRcodeHandler>, ICISNativeSDK
    {
        private const string CONFIG_CATEGORY        = "PELTARO Extension";
        private const string CONFIG_QRCODEENABLE    = "QRcodeEnable";

        public event Action<string> onReceiveQRcodeString = (inputstring) => { };

        private bool m_inited = false;

        private AndroidJavaClass m_classQRLaunchActivity;

        public void Init()
        {
            int qrcodeEnable = PELTAROCommonConfigDatabaseRuntime.GetInt(CONFIG_CATEGORY, CONFIG_QRCODEENABLE, 1);

            if (qrcodeEnable == 1)
            {
                m_inited = true;

#if UNITY_ANDROID && !UNITY_EDITOR
                m_classQRLaunchActivity = new AndroidJavaClass("com.peltaro.supplementry.QRLaunchActivity");
                if (m_classQRLaunchActivity == null)
                    return;

                m_classQRLaunchActivity.CallStatic("InitQRLaunch");
#endif
            }
        }

        public string GetQRcodeUrl()
        {
            var sdkInfo = SingletonMonoBehaviourClass<SupplementaryManager>.instance.GetSDKInfo(SupplementarySDKEnum.QRLaunchSupplementarySDKInfo) as QRLaunchSupplementarySDKInfo;
            return sdkInfo.launchURL;
        }

        public string MakeQRLaunchString(string inputstring)
        {
            return GetQRcodeUrl() + inputstring;
        }

        [PELTARONativeCallback]
        [SkipRename]
        private void UrlHandler(string inputString)
        {
            if (!m_inited)
            {
                return;
            }

            if (onReceiveQRcodeString != null)
            {
                onReceiveQRcodeString(inputString);
            }
        }

    }

}
