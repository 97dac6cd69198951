/*
 * Lets a player sign in with a phone number through a login UI the game supplies instead of a
 * native SDK. SetOption stores that UI, and Login subscribes to its events and opens it. A code
 * request goes to ClientProtocol. Verify completes the sign-in with the country code, phone and
 * code, and Close fails it. The stored login callback is the state these handlers share.
 */
using System;
using System.Collections;

namespace PELTARO
{
    /// <summary>
    /// SMS login: the game's own UI (option CUSTOM_UI) asks for a code sent to a phone; the login server sends it.
    /// </summary>
    [Serializable]
    public class SMSLoginSDKInfo : LoginSDKInfo
    {
        [Newtonsoft.Json.JsonIgnore]
        private ILoginCustomUI m_customUI;

        [Newtonsoft.Json.JsonIgnore]
        private Action<LoginSDKInfo, ResultEnum, Hashtable> m_logincallback;

        public SMSLoginSDKInfo() : base(LoginSDKEnum.SMSLoginSDKInfo)
        {
            // 3 is iOS (1) or Android (2) in PlatformEnum's flags, so Unity (4) is not included.
            AvailablePlatform = 3;

            AvailableType = SDKTypeEnum.Release;
        }

        public override string PTYPE
        {
            get
            {
                return "sms";
            }
        }

        /// <summary>
        /// Serializes whatever table it is given to JSON; a null table gives the text "null".
        /// </summary>
        public override string GetToken(Hashtable data = null)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(data);
        }

        internal override void Init(Hashtable data, Action<LoginSDKInfo, ResultEnum, Hashtable> cb)
        {
            cb(this, ResultEnum.Ok, null);
        }

        public override void SetOption(Hashtable data)
        {
            if (data != null && data.ContainsKey("CUSTOM_UI"))
            {
                m_customUI = data["CUSTOM_UI"] as ILoginCustomUI;
            }
        }

        public override void Login(Hashtable data, Action<LoginSDKInfo, ResultEnum, Hashtable> cb)
        {
            // Login fails at once unless SetOption has been given a CUSTOM_UI entry that
            // implements ILoginCustomUI.
            if (m_customUI == null)
            {
                cb(this, ResultEnum.Failed, null);
                return;
            }
            // Only one login waits at a time, so a new Login replaces the callback of an
            // unfinished one.
            m_logincallback = cb;
            // Removing each handler before adding it keeps exactly one subscription, however many
            // times Login runs on the same UI.
            m_customUI.RequestToken -= onRequestToken;
            m_customUI.RequestToken += onRequestToken;
            m_customUI.Verify -= onVerify;
            m_customUI.Verify += onVerify;
            m_customUI.Close -= onClose;
            m_customUI.Close += onClose;
            m_customUI.Open();
        }

        private void onRequestToken(string countrycode, string phone, Action<int> callback)
        {
            ClientProtocol.Instance.API_RequestSMSToken(countrycode, phone, callback);
        }

        // the player typed the code the SMS brought: the sign-in sends it as the token
        private void onVerify(string countrycode, string phone, string code)
        {
            if (m_logincallback != null)
            {
                m_logincallback(this, ResultEnum.Ok, new Hashtable() { { "countryCode", countrycode }, { "phone", phone }, { "code", code } });
                // Clearing the callback makes it fire at most once, so a later Verify or Close
                // does nothing.
                m_logincallback = null;
            }
        }

        private void onClose()
        {
            if (m_logincallback != null)
            {
                m_logincallback(this, ResultEnum.Failed, null);
                // Closing after a successful Verify reports nothing, because the callback is
                // already null.
                m_logincallback = null;
            }
        }
    }
}
