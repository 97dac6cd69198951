/*
 * Signs the device in to the account service and keeps the resulting session and account. Login
 * first runs an active login SDK's own login. Signin then exchanges that SDK's token, or the
 * device id as a guest when no SDK is usable, for a session key through API_Signin. It stores the
 * key, fetches the account with API_GetAccounts, lets the SDK verify it and saves it. InitWithSDK
 * restores session and account from PlayerPrefs, Logout clears them, and ClientAPI reads Session
 * and Login_URL from this instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PELTARO
{
    /// <summary>
    /// Account login: signs the device in to the account service (ClientProtocol), with a login SDK's token
    /// or, when that SDK is not in the build, as a guest of this device, and keeps the account id.
    /// </summary>
    [Serializable]
    [MacroDependency("LOG_CISLOGIN")]
    public class LoginManager : BaseManager<LoginManager, LoginSDKInfo, LoginSDKEnum>
    {
        private const string LOG_MACRO = "LOG_CISLOGIN";
        private const string GUEST_TYPE = "guest";
        /// <summary>
        /// PlayerPrefs key of the session key, written on each successful sign-in and deleted by
        /// Logout.
        /// </summary>
        private const string KEY_SESSION = "PELTARO.LoginManager.Session";
        /// <summary>
        /// Prefix of SetDataString keys, so key "level" is saved under
        /// "PELTARO.LoginManager.Data.level".
        /// </summary>
        private const string KEY_DATA_PREFIX = "PELTARO.LoginManager.Data.";

        #region Events
        /// <summary>
        /// Both events start with an empty handler, so they can be raised without a null check, and
        /// subscribers are added alongside it.
        /// </summary>
        public event Action<int, string, Hashtable> OnSignin = (code, info, data) => { };
        public event Action<int, string, Hashtable> OnLogin = (code, info, data) => { };

        // hooks that the login SDKs call into the game
        public Action OnSDKReloadGame;
        /// <summary>
        /// Unlike the events, these hooks are plain delegates and stay null until the game assigns
        /// them.
        /// </summary>
        public Func<bool> OnSDKCheckInGame;
        public Action<LoginSDKEnum, string, Hashtable, Action<Hashtable>> OnSDKmessage;
        public Action<LoginSDKInfo, int, Hashtable> OnSDKAutoLogin;
        public Action<LoginSDKInfo, int, Hashtable> OnSDKAccountChange;
        public Action<LoginSDKInfo, int, Hashtable> OnSDKLogout;
        #endregion

        private string m_deviceID;
        private LoginData m_loginData;
        private LoginSDKInfo m_currentSDK;

        public string DeviceID
        {
            get
            {
                // A null or empty id triggers the device lookup, so SetDeviceID with null or ""
                // falls back to the device-derived id.
                if (string.IsNullOrEmpty(m_deviceID))
                {
                    m_deviceID = global::PELTARO.DeviceID.GetDeviceID();
                }
                return m_deviceID;
            }
        }

        public string AccountID { get; private set; }

        /// <summary>
        /// ClientAPI sends this as the session header whenever a call passes no session of its own.
        /// </summary>
        internal string Session { get; private set; }

        /// <summary>
        /// Base URL of the account service.
        /// </summary>
        [BaseManagerGlobalConfig]
        public string Login_URL
        {
            get
            {
                // ClientAPI sends nothing and reports NetworkFailed while this is null or empty.
                return (string)config["Login_URL"];
            }
            set
            {
                config["Login_URL"] = value;
            }
        }

        /// <summary>
        /// Static and saved at once, so it works without an initialized manager.
        /// </summary>
        public static void SetDataString(string key, string value)
        {
            PlayerPrefs.SetString(KEY_DATA_PREFIX + key, value);
            PlayerPrefs.Save();
        }

        public void InitWithSDK()
        {
            // Login and SignIn call this every time, and this check keeps the saved account and
            // session from being reloaded over the in-memory ones.
            if (IsInited)
            {
                return;
            }
            InitManager();
            m_loginData = LoginData.LoadAccount();
            if (m_loginData != null)
            {
                AccountID = m_loginData.accountId;
            }
            // An empty string when nothing is saved, which ClientAPI treats as no session.
            Session = PlayerPrefs.GetString(KEY_SESSION, string.Empty);

            List<LoginSDKInfo> infos = GetCurrentSDKInfos();
            // With no SDK list, the saved account and session are already restored and only SDK
            // initialization is skipped.
            if (infos == null)
            {
                return;
            }
            foreach (LoginSDKInfo info in infos)
            {
                if (info.IsActive)
                {
                    // Only active SDKs are initialized, and their init result is only logged.
                    info.Init(null, (sdkinfo, result, data) => { Log(sdkinfo.Name + " init " + result); });
                }
            }
        }

        public void SetDeviceID(string deviceid)
        {
            m_deviceID = deviceid;
        }

        public LoginData GetLoginData()
        {
            if (m_loginData == null)
            {
                // Never returns null, but an empty LoginData made here is not saved.
                m_loginData = LoginData.LoadAccount() ?? new LoginData();
            }
            return m_loginData;
        }

        public void SDKsetOption(LoginSDKEnum sdk, Hashtable data)
        {
            List<LoginSDKInfo> infos = GetCurrentSDKInfos();
            // Finds the SDK by name without requiring it to be active, and ignores an unknown SDK.
            LoginSDKInfo info = infos == null ? null : infos.Find(x => x.Name == sdk.ToString());
            if (info != null)
            {
                info.SetOption(data);
            }
        }

        /// <summary>
        /// Logs in with the SDK, then signs in to the account service with its token; OnLogin reports the account.
        /// An SDK that is not in the build (or not active) logs in as the device's guest.
        /// </summary>
        public void Login(LoginSDKEnum sdk, Hashtable data)
        {
            InitWithSDK();
            LoginSDKInfo info = GetAvailableSDK(sdk);
            // On this guest path, data is not used and the device id becomes the identity.
            if (info == null)
            {
                Log(sdk + " is not available, login as guest");
                Signin(null, data, (code, msg, ret) => { OnLogin(code, msg, ret); });
                return;
            }
            // Set before the SDK reports, so Logout still calls this SDK's Logout after a failed
            // login.
            m_currentSDK = info;
            info.Login(data, (sdkinfo, result, sdkdata) =>
            {
                if (result != ResultEnum.Ok)
                {
                    OnLogin(RetCode.SDKLoginFailed, ErrorMessage(RetCode.SDKLoginFailed), sdkdata);
                    return;
                }
                // The SDK's own result data is used for the token lookup when present, otherwise
                // the caller's data.
                Signin(sdkinfo, sdkdata ?? data, (code, msg, ret) => { OnLogin(code, msg, ret); });
            });
        }

        /// <summary>
        /// Signs in to the account service with the token the SDK's login gave; OnSignin reports the account.
        /// </summary>
        public void SignIn(LoginSDKEnum sdk, Hashtable token)
        {
            InitWithSDK();
            // No SDK login runs here, and an unknown or inactive SDK gives null, which signs in as
            // guest.
            Signin(GetAvailableSDK(sdk), token, (code, msg, ret) => { OnSignin(code, msg, ret); });
        }

        public void Logout()
        {
            // API_Logout runs before Session is cleared, so requests sent through ClientAPI
            // without an explicit session still carry the header.
            if (m_currentSDK != null)
            {
                m_currentSDK.Logout();
                m_currentSDK = null;
            }
            if (!string.IsNullOrEmpty(Session))
            {
                ClientProtocol.Instance.API_Logout();
            }
            Session = string.Empty;
            PlayerPrefs.DeleteKey(KEY_SESSION);
            AccountID = null;
            m_loginData = null;
            LoginData.ClearAccount();
        }

        private LoginSDKInfo GetAvailableSDK(LoginSDKEnum sdk)
        {
            List<LoginSDKInfo> infos = GetCurrentSDKInfos();
            if (infos == null)
            {
                return null;
            }
            // Matches by the enum member's name string, and an inactive SDK counts as unavailable.
            LoginSDKInfo info = infos.Find(x => x.Name == sdk.ToString());
            return (info != null && info.IsActive) ? info : null;
        }

        private void Signin(LoginSDKInfo info, Hashtable data, Action<int, string, Hashtable> done)
        {
            // Guest: type "guest", id is the device id, empty token and null provider. SDK: type,
            // token and provider come from the SDK and data, and id is empty.
            string type = info == null ? GUEST_TYPE : info.GetPTYPE(data);
            string id = info == null ? DeviceID : string.Empty;
            string token = info == null ? string.Empty : info.GetToken(data);
            string provider = info == null ? null : info.GetProvider(data);

            ClientProtocol.Instance.API_Signin(type, DeviceID, id, token, (code, dic) =>
            {
                // A reply with OK but no sessionKey is reported as LoginVerifyFailed rather than
                // OK.
                if (code != RetCode.OK || dic == null || !dic.ContainsKey("sessionKey"))
                {
                    Log("signin failed:" + code);
                    int failcode = code == RetCode.OK ? RetCode.LoginVerifyFailed : code;
                    done(failcode, ErrorMessage(failcode), null);
                    return;
                }
                // Saved before the account fetch, and that fetch is sent with this session.
                Session = dic["sessionKey"];
                PlayerPrefs.SetString(KEY_SESSION, Session);
                ClientProtocol.Instance.API_GetAccounts((acode, ainfo, login) =>
                {
                    // Only an SDK login is checked with VerifyLoginData, and a guest skips it. A
                    // fetch error keeps its own code, while a verification failure becomes
                    // LoginVerifyFailed.
                    if (acode != RetCode.OK || login == null || (info != null && !info.VerifyLoginData(login, data)))
                    {
                        if (info != null)
                        {
                            info.LoginVerifyFinish(false);
                        }
                        int failcode = acode == RetCode.OK ? RetCode.LoginVerifyFailed : acode;
                        done(failcode, ErrorMessage(failcode), null);
                        return;
                    }
                    if (info != null)
                    {
                        info.LoginVerifyFinish(true);
                    }
                    // Hands the SDK each server auth entry of its own PTYPE.
                    if (info != null && login.auths != null)
                    {
                        foreach (AuthData auth in login.auths)
                        {
                            if (auth.type == info.PTYPE)
                            {
                                info.SyncLoginAuthData(auth);
                            }
                        }
                    }
                    // SaveAccount also makes the account's tracking id the device's.
                    login.SaveAccount();
                    m_loginData = login;
                    AccountID = login.accountId;

                    Hashtable ret = new Hashtable();
                    ret.Add("accountId", AccountID);
                    ret.Add("type", type);
                    ret.Add("sessionKey", Session);
                    // On success, the string slot carries the account id rather than a message.
                    done(RetCode.OK, AccountID, ret);
                }, Session, null);
            }, null, provider);
        }

        /// <summary>
        /// Codes for which RetCodeMap.Parse throws KeyNotFoundException are shown in brackets, so
        /// an unmapped 42 gives "[42]".
        /// </summary>
        private static string ErrorMessage(int code)
        {
            try
            {
                return RetCodeMap.Parse(code);
            }
            catch (KeyNotFoundException)
            {
                return "[" + code + "]";
            }
        }

        /// <summary>
        /// Calls to Log, including the evaluation of their arguments, are compiled out unless
        /// LOG_CISLOGIN is defined.
        /// </summary>
        [System.Diagnostics.Conditional(LOG_MACRO)]
        public static void Log(object info)
        {
            Debug.Log("[PELTARO.LoginManager]" + info);
        }
    }
}
