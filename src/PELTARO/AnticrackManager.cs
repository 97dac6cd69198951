using System;
using System.Collections;

namespace PELTARO
{
    public enum AnticrackState
    {
        Allow,
        Fail,
        Retry,
        GoToStore
    }

    /// <summary>
    /// Licence / anti-crack check: each active SDK checks the install and reports to crackHandler.
    /// </summary>
    [Serializable]
    [MacroDependency("LOG_CISANTICRACK")]
    public class AnticrackManager : BaseManager<AnticrackManager, AnticrackSDKInfo, AnticrackSDKEnum>
    {
        private const string LOG_MACRO = "LOG_CISANTICRACK";

        /// <summary>
        /// Receives each SDK's verdict: the SDK, its state and a message.
        /// </summary>
        public Action<AnticrackSDKInfo, AnticrackState, string> crackHandler;

        /// <summary>
        /// Called when an SDK asks the game to exit.
        /// </summary>
        public Action exitHandler;

        public void Init(Action<AnticrackSDKInfo, AnticrackState, string> handler, Action sdkExitHandler)
        {
            crackHandler = handler;
            exitHandler = sdkExitHandler;
            if (IsInited)
            {
                return;
            }
            base.Init(null, null);
        }

        /// <summary>
        /// Starts the check of every active SDK; the verdicts come to crackHandler.
        /// </summary>
        public void StartCheck()
        {
            if (!IsInited)
            {
                base.Init(null, null);
            }
            DispatchCall("StartCheck_");
        }

        #region GooglePlay
        private void Init_GooglePlayAnticrackSDKInfo(Hashtable args, Action<AnticrackSDKInfo, ResultEnum, Hashtable> callback)
        {
            if (callback != null)
            {
                callback(GetSDKInfo(AnticrackSDKEnum.GooglePlayAnticrackSDKInfo), ResultEnum.Ok, null);
            }
        }

        private void StartCheck_GooglePlayAnticrackSDKInfo()
        {
            SingletonMonoBehaviourClass<GoogleLicensingHelper>.instance.StartCheck();
        }
        #endregion

        #region UC
        private void Init_UCAnticrackSDKInfo(Hashtable args, Action<AnticrackSDKInfo, ResultEnum, Hashtable> callback)
        {
            SingletonMonoBehaviourClass<CISUCAnticrackHandler>.instance.Init();
            SingletonMonoBehaviourClass<CISUCAnticrackHandler>.instance.sdkExitHandler = () =>
            {
                if (exitHandler != null)
                {
                    exitHandler();
                }
            };
            if (callback != null)
            {
                callback(GetSDKInfo(AnticrackSDKEnum.UCAnticrackSDKInfo), ResultEnum.Ok, null);
            }
        }
        #endregion
    }
}
