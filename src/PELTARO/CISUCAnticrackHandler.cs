/*
 * Forwards string results from a UC anticrack check to AnticrackManager's crackHandler, along with
 * the UC SDK info held by the manager, and relays an exit notice to sdkExitHandler. Both handlers
 * return at once unless m_inited is true and the target handler is set.
 */
using System;
using UnityEngine;

namespace PELTARO
{
    public class CISUCAnticrackHandler : SingletonMonoBehaviourClass<CISUCAnticrackHandler>, ICISNativeSDK
    {
        bool m_inited;
        AndroidJavaClass m_classUCAnticrackActivity;

        public Action sdkExitHandler;


        #region Interface
        public void Init() { }
        #endregion

        void LicenseHandler(string inputString)
        {
            if(!this.m_inited)
            {
                return;
            }
            if (SingletonMonoBehaviourClass<AnticrackManager>.instance.crackHandler == null)
            {
                return;
            }
            
            UCAnticrackSDKInfo sdkInfo = (UCAnticrackSDKInfo)SingletonMonoBehaviourClass<AnticrackManager>.instance.GetSDKInfo(AnticrackSDKEnum.UCAnticrackSDKInfo);
            // Only the exact strings OK and FAIL map to Allow and Fail; any other input reaches no
            // handler, and the message passed is always empty.
            if (inputString == "OK")
            {                
                SingletonMonoBehaviourClass<AnticrackManager>.instance.crackHandler(sdkInfo,AnticrackState.Allow,string.Empty);
            }
            else if (inputString == "FAIL")
            {
                SingletonMonoBehaviourClass<AnticrackManager>.instance.crackHandler(sdkInfo, AnticrackState.Fail, string.Empty);
            }
        }
        void SDKExitHandler(string data)
        {
            if (!this.m_inited || this.sdkExitHandler==null) return;

            this.sdkExitHandler();
        }

        public void ExitSDK()
        {

        }
    }
}
