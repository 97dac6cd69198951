/*
 * Defines the descriptors for the login module's providers. LoginSDKInfo is the base each provider
 * extends: its Init, Login and Bind report Failed, its tokens are null and it accepts any login
 * data, so a subclass overrides only what its provider supports. Runtime login state lives in
 * protected fields that subclasses reset in ClearSession, which the base Logout calls. In
 * WeChatLoginSDKInfo, Login stores a callback and onWeChatAuthResp later exchanges the auth code
 * through ClientProtocol.API_Presignin. It keeps the returned account id and transfer token and
 * completes the stored callback at most once.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


using UnityEngine;


namespace PELTARO
{
    /// <summary>
    /// Static metadata only: a module name, two path strings, two project ids and a version string,
    /// with no behaviour.
    /// </summary>
    public class PELTAROModuleLogin
    {

        public static readonly string ModuleName = "Login";
        public static readonly string GitPath = "PELTARO_LoginManager";
        public static readonly string GitPathSDK = "PELTARO_LoginManagerSDKs";
        public static readonly int ProjectId = 37;
        public static readonly int ProjectIdSDK = 31;
        [Version("0.5.0", 20171114, "first version", new string[] { })]
        [Version("0.5.1", 20171117, "- Update Editor Test Tool.", new string[] { "- Migrate ClientAPI UnityWebRequest to PELTAROHttpRequest.", "- Adjust PELTARO_Frameworks menu order" })]
        [Version("0.5.2", 20171205, "-Make PELTARO_Frameworks menu order right", new string[] { })]
        [Version("0.6.0", 20180108, "Add XiaoMi LoginSDK", new string[] { "Add OppoOL LoginSDK" })]
        [Version("0.6.1", 20180111, "Add YSDK LoginSDK", new string[] { "Add HuaWei LoginSDK", "Add UCOL LoginSDK", "Add XiaoMi LoginSDK", "Add Oppo LoginSDK" })]
        [Version("0.6.2", 20180119, "Add WeChat OpenAPI Login", new string[] { "Fix XiaoMi account switch issue." })]
        [Version("0.6.3", 20180123, "Fix Huawei account session verification.", new string[] { })]
        [Version("0.6.4", 20180130, "Add checkUpgrade to Huawei HMS SDK.", new string[] { "Fix WeChat OpenAPI android." })]
        [Version("0.6.5", 20180131, "Fix XiaoMi Login user cancel callback.", new string[] { })]
        [Version("0.6.6", 20180132, "Fix bug of LoginManagerSessionCheck refresh account info.", new string[] { "Revemo login event register multiple times." })]
        [Version("0.6.7", 20180205, "Fix OppoOL apply to android manifest", new string[] { })]
        [Version("0.6.8", 20180207, "Add report user info support,", new string[] { "Add age block support." })]
        [Version("0.6.9", 20180208, "SMS Login enhancement.", new string[] { })]
        [Version("0.6.10", 20180209, "Fix wechat login.", new string[] { })]
        [Version("0.6.11", 20180211, "Accounts session check add X-ACSDK-USAGE header,Fix sms manager dependency.", new string[] { "Fix facebook Login" })]
        [Version("0.6.12", 20180227, "Fix LoginManger concurrency.", new string[] { "Fix wechat login crash when use cancel authorization." })]
        [Version("0.6.13", 20180302, "Add DNS optimization.", new string[] { })]
        [Version("0.6.14", 20180306, "Fix wechat login account verify.", new string[] { })]
        [Version("0.6.15", 20180311, "Add API for wechat install check.", new string[] { })]
        [Version("0.6.16", 20180319, "Add BiliBili login sdk.", new string[] { })]
        public static readonly string Version = "0.6.16";
    }

    [Beebyte.Obfuscator.Skip]
    [Serializable]
    public class LoginSDKInfo : BaseSDKInfo<LoginSDKEnum>
    {
        /// <summary>
        /// Runtime login state; JsonIgnore keeps it out of Json.NET output, unlike the public
        /// configuration fields that subclasses declare.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        protected bool m_logined = false;

        [Newtonsoft.Json.JsonIgnore]
        protected string m_userid;

        public LoginSDKInfo(LoginSDKEnum sdkenum, bool active = false) : base(sdkenum, active)
        {
        }

        [Newtonsoft.Json.JsonIgnore]
        public virtual bool Logined  //! wether the sdk is still logined
        {
            get { return m_logined; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public virtual bool ForceVerify //! wether the sdk has to be verified
        {
            get { return false; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public virtual string PTYPE // ptype filed on login data 
        {
            get { return null; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public virtual string PNAME  // pname filed on login data
        {
            get { return null; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public virtual bool AlterSave
        {
            get { return false; }
        }

        public virtual string GetToken(Hashtable data = null) // login token with special ptype
        {
            return null;
        }

        /// <summary>
        /// Ignores data and returns the PTYPE property, so a subclass that overrides only PTYPE
        /// gets a matching GetPTYPE.
        /// </summary>
        public virtual string GetPTYPE(Hashtable data = null)
        {
            return PTYPE;
        }

        public virtual string GetProvider(Hashtable data = null)
        {
            return null;
        }

        public virtual void ClearSession()
        {
        }

        /// <summary>
        /// Logout goes through the virtual ClearSession, so overriding ClearSession is enough to
        /// make logout reset a provider's own fields.
        /// </summary>
        public virtual void Logout()
        {
            ClearSession();
        }

        /// <summary>
        /// The base accepts any input, null included; overrides narrow this.
        /// </summary>
        public virtual bool VerifyLoginData(LoginData data, Hashtable tokens = null)
        {
            return true;
        }

        /// <summary>
        /// The default provider cannot initialise, so it reports Failed at once and passes itself,
        /// letting the caller tell which provider answered; Login and Bind follow the same pattern.
        /// The callback is invoked without a null check.
        /// </summary>
        internal virtual void Init(Hashtable data, Action<LoginSDKInfo, ResultEnum, Hashtable> cb)
        {
            cb(this, ResultEnum.Failed, null);
        }
        public virtual void Login(Hashtable data, Action<LoginSDKInfo, ResultEnum, Hashtable> cb)
        {
            cb(this, ResultEnum.Failed, null);
        }

        public virtual void Bind(Hashtable data, Action<LoginSDKInfo, ResultEnum, Hashtable> cb)
        {
            cb(this, ResultEnum.Failed, null);
        }

        public virtual void SetOption(Hashtable data)
        {
        }

        public virtual Hashtable GetExtraData()
        {
            return new Hashtable();
        }

        public virtual void LoginVerifyFinish(bool succeed)
        {

        }

        public virtual void ReportUserInfo(Hashtable data)
        {
        }

        internal virtual void SyncLoginAuthData(AuthData auth)
        {
        }

        /// <summary>
        /// Unlike the other defaults, this one tolerates a null callback and otherwise reports
        /// NotImpl.
        /// </summary>
        public virtual void CheckAgeBlock(Action<LoginAgeBlockResult> callback)
        {
            if (callback != null)
                callback(LoginAgeBlockResult.NotImpl);
        }

    }

    /// <summary>
    /// Android-only, release-type provider whose three public fields carry PELTAROAndroidSDKData;
    /// the private fields below hold runtime state and are excluded from JSON.
    /// </summary>
    [Serializable]
    [PELTAROAndroidSDK("com.peltaro.huawei.HuaWeiApplication", false)]
    public class HuaWeiLoginSDKInfo : LoginSDKInfo
    {
        [PELTAROAndroidSDKData]
        public string APP_ID;
        [PELTAROAndroidSDKData]
        public string CP_ID;
        [PELTAROAndroidSDKData]
        public string BUOY_SECRET;

        [Newtonsoft.Json.JsonIgnore]
        private string m_payload;

        [Newtonsoft.Json.JsonIgnore]
        private Action<LoginSDKInfo, ResultEnum, Hashtable> m_initCallback;

        [Newtonsoft.Json.JsonIgnore]
        private Action<LoginSDKInfo, ResultEnum, Hashtable> m_loginCallback;

        public HuaWeiLoginSDKInfo() : base(LoginSDKEnum.HuaWeiLoginSDKInfo, false)
        {
            // AvailablePlatform is an int field, so the enum value is cast.
            AvailablePlatform = (int)PlatformEnum.Android;
            AvailableType = SDKTypeEnum.Release;
        }

        public override string PTYPE
        {
            get
            {
                return "huawei";
            }
        }

        public override string PNAME
        {
            get
            {
                return "Huawei Account";
            }
        }

        public override bool ForceVerify
        {
            get
            {
                return true;
            }
        }

        public override bool AlterSave
        {
            get
            {
                return true;
            }
        }

        internal override void Init(Hashtable data, Action<LoginSDKInfo, ResultEnum, Hashtable> cb)
        {
        }

        /// <summary>
        /// Serialises the stored payload and user id as an object with "token" and "id" keys; after
        /// ClearSession both are null and are written as JSON null.
        /// </summary>
        public override string GetToken(Hashtable data = null)
        {
            Hashtable hash = new Hashtable();
            hash.Add("token", m_payload);
            hash.Add("id", m_userid);
            return JsonConvert.SerializeObject(hash);
        }

        public override void Login(Hashtable data, Action<LoginSDKInfo, ResultEnum, Hashtable> cb)
        {
        }

        private void onLoginCallback(bool success, string userid, string token)
        {
        }

        /// <summary>
        /// Clears user id, login flag and payload together, so Logined then returns false and
        /// GetToken yields null values.
        /// </summary>
        public override void ClearSession()
        {
            m_userid = null;
            m_logined = false;
            m_payload = null;
        }

        internal override void SyncLoginAuthData(AuthData auth)
        {
            // Stores the auth id through LoginManager.SetDataString under this provider's PTYPE as
            // the key.
            LoginManager.SetDataString(PTYPE, auth.id);
        }

        public override bool VerifyLoginData(LoginData data, Hashtable token = null)
        {
            return false;
        }
    }

    /// <summary>
    /// Declares its own PTYPE and forced verification, but Init, Login and Bind all defer to the
    /// base and therefore report Failed.
    /// </summary>
    [Serializable]
    public class DouYuLoginSDKInfo : LoginSDKInfo
    {
        public DouYuLoginSDKInfo() : base(LoginSDKEnum.DouYuLoginSDKInfo, false)
        {
            AvailablePlatform = (int)PlatformEnum.Android;
            AvailableType = SDKTypeEnum.Release;
        }

        public override string PTYPE
        {
            get
            {
                return "douyu";
            }
        }

        public override bool ForceVerify
        {
            get
            {
                return true;
            }
        }

        internal override void Init(Hashtable data, Action<LoginSDKInfo, ResultEnum, Hashtable> cb)
        {
            base.Init(data, cb);
        }

        public override void Login(Hashtable data, Action<LoginSDKInfo, ResultEnum, Hashtable> cb)
        {
            base.Login(data, cb);
        }

        public override void Bind(Hashtable data, Action<LoginSDKInfo, ResultEnum, Hashtable> cb)
        {
            base.Bind(data, cb);
        }
    }

    [Serializable]
    [PELTAROAndroidSDK("com.peltaro.wechat.PELTAROWechatSDK", true)]
    [CISiOSSDK("PELTAROWeChatAPIAppController")]
    public class WeChatLoginSDKInfo : LoginSDKInfo
    {
        [PELTAROAndroidSDKData]
        [CISiOSSDKData]
        public string AppID;

        /// <summary>
        /// Pending login callback; each completion path invokes it once and then nulls it, so a
        /// later response without a new Login reaches no caller.
        /// </summary>
        Action<LoginSDKInfo, ResultEnum, Hashtable> m_logincallback;

        /// <summary>
        /// The code is cleared right after it is copied into the request; m_cisaccount and
        /// m_transtoken hold the server's answer and are read by VerifyLoginData and GetToken.
        /// </summary>
        string m_wechat_code;
        string m_cisaccount;
        string m_transtoken;

        bool m_inited;

        public WeChatLoginSDKInfo() : base(LoginSDKEnum.WeChatLoginSDKInfo)
        {
            AvailablePlatform = 3;

            AvailableType = SDKTypeEnum.Release;
        }

        public override string PTYPE
        {
            get
            {
                return "wechat";
            }
        }

        public override bool ForceVerify
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Reports Ok immediately without reading data.
        /// </summary>
        internal override void Init(Hashtable data, Action<LoginSDKInfo, ResultEnum, Hashtable> cb)
        {
            cb(this, ResultEnum.Ok, null);
        }

        /// <summary>
        /// Only records the callback; no result is reported until onWeChatAuthResp runs, and a
        /// second Login before then replaces the first callback, which is then never invoked.
        /// </summary>
        public override void Login(Hashtable data, Action<LoginSDKInfo, ResultEnum, Hashtable> cb)
        {
            m_logincallback = cb;
        }

        public static bool IsWeChatInstalled()
        {
            return false;
        }

        /// <summary>
        /// On success the auth code is wrapped as JSON with a single "code" key and sent to
        /// API_Presignin with PTYPE and LoginManager's DeviceID; on failure the pending callback
        /// receives Failed.
        /// </summary>
        private void onWeChatAuthResp(bool success, string msg)
        {
            if (success)
            {
                // set wechat code with peltaro session
                m_wechat_code = msg;

                Hashtable _table = new Hashtable();

                _table.Add("code", m_wechat_code);

                // reset code and login with peltaro
                m_wechat_code = string.Empty;

                string _des = JsonConvert.SerializeObject(_table);

                ClientProtocol.Instance.API_Presignin(PTYPE, LoginManager.instance.DeviceID, string.Empty, _des, (int retcode, Dictionary<string, string> dicdata) =>
                {
                    // Outcomes for retcode 0: userid with transtoken stores both and reports Ok.
                    // Userid without transtoken still overwrites m_cisaccount but reports Failed.
                    // Transtoken alone sets m_cisaccount to empty and reports Ok, so a later
                    // VerifyLoginData with a token table returns false. Neither key reports
                    // Failed. Any nonzero retcode reports Failed.
                    if (retcode == 0)
                    {
                        if (dicdata.ContainsKey("userid"))
                        {
                            m_cisaccount = dicdata["userid"];
                            if (dicdata.ContainsKey("transtoken"))
                            {
                                m_transtoken = dicdata["transtoken"];
                                if (m_logincallback != null)
                                {
                                    m_logincallback(this, ResultEnum.Ok, null);
                                    m_logincallback = null;
                                }
                            }
                            else if (m_logincallback != null)
                            {
                                m_logincallback(this, ResultEnum.Failed, null);
                                m_logincallback = null;
                            }
                        }
                        else if (dicdata.ContainsKey("transtoken"))
                        {
                            m_cisaccount = string.Empty;
                            m_transtoken = dicdata["transtoken"];
                            if (m_logincallback != null)
                            {
                                m_logincallback(this, ResultEnum.Ok, null);
                                m_logincallback = null;
                            }
                        }
                        else if (m_logincallback != null)
                        {
                            m_logincallback(this, ResultEnum.Failed, null);
                            m_logincallback = null;
                        }
                    }
                    else if (m_logincallback != null)
                    {
                        m_logincallback(this, ResultEnum.Failed, null);
                        m_logincallback = null;
                    }
                });
            }
            else
            {
                // reset wechat code
                m_wechat_code = string.Empty;

                if (m_logincallback != null)
                {
                    m_logincallback(this, ResultEnum.Failed, null);
                    m_logincallback = null;
                }
            }
        }

        /// <summary>
        /// Returns JSON with a single "token" key holding m_transtoken, which is null, and
        /// serialises as null, until a presign-in has stored one.
        /// </summary>
        public override string GetToken(Hashtable data)
        {
            Hashtable _table = new Hashtable();

            _table.Add("token", m_transtoken);

            return JsonConvert.SerializeObject(_table);
        }
        /// <summary>
        /// Null data, null auths or an empty auths list fails in both modes. Without a token table
        /// it passes when any auth entry's type equals PTYPE; for example, types "sms" and "wechat"
        /// pass. With a token table the auth types are not checked, and it passes only when
        /// m_cisaccount is non-empty and equals LoginManager's current AccountID.
        /// </summary>
        public override bool VerifyLoginData(LoginData data, Hashtable token = null)
        {
            if (data == null || data.auths == null || data.auths.Count == 0)
                return false;

            if (token == null)
            {
                foreach (var it in data.auths)
                {
                    if (it.type == PTYPE)
                        return true;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(m_cisaccount)) return false;

                if (m_cisaccount == LoginManager.instance.AccountID)
                    return true;

                return false;
            }
            return false;
        }
    }
}
