/*
 * Demonstrates SMS login with a custom UI. Start initializes LoginManager. OnGUI edits the phone
 * number and country code, which are held in static fields. The GetSMSCode button registers an
 * SMScustomUI under CUSTOM_UI, subscribes the login callback and starts the SMS login.
 * SMScustomUI.Open raises RequestToken with those static fields and writes a status text for the
 * result code into m_msg, which the next OnGUI pass shows.
 */
using UnityEngine;
using System.Collections;
using PELTARO;
using Newtonsoft.Json;


namespace PELTARO.Sample
{
    public class LoginSampleSMS : MonoBehaviour
    {
        /// <summary>
        /// These are static so SMScustomUI can read the entered values and write status back
        /// without holding a reference to this component.
        /// </summary>
        public static string m_phoneNumber;
        /// <summary>
        /// The country code starts at 86 and can be edited in the second text field.
        /// </summary>
        public static string m_code = "86";
        public static string m_msg = string.Empty;

        void Start()
        {
            LoginManager.instance.InitWithSDK();
            LoginManager.instance.SetDeviceID(DeviceID.GetDeviceID());
        }

        void OnGUI()
        {
            GUILayout.Label("Output: " + m_msg, GUILayout.Width(300), GUILayout.Height(25));
            GUILayout.Label("Phone", GUILayout.Width(300), GUILayout.Height(25));
            m_phoneNumber = GUILayout.TextField(m_phoneNumber, GUILayout.Width(300), GUILayout.Height(50));
            GUILayout.Label("Code", GUILayout.Width(300), GUILayout.Height(25));
            m_code = GUILayout.TextField(m_code, GUILayout.Width(300), GUILayout.Height(50));
            if (GUILayout.Button("GetSMSCode", GUILayout.Width(300), GUILayout.Height(50)))
            {
                SMScustomUI sms = new SMScustomUI();
                Hashtable ht = new Hashtable();
                ht.Add("CUSTOM_UI", sms);
                LoginManager.instance.SDKsetOption(LoginSDKEnum.SMSLoginSDKInfo, ht);

                // A handler is added on every click, and Instance_OnLogin removes it again the
                // first time it is called.
                LoginManager.instance.OnLogin += Instance_OnLogin;
                LoginManager.instance.Login(LoginSDKEnum.SMSLoginSDKInfo, null);
            }
        }

        void Instance_OnLogin(int code, string info, Hashtable data = null)
        {
            // Unsubscribing first makes each subscription fire only once.
            LoginManager.instance.OnLogin -= Instance_OnLogin;
            Debug.Log(string.Format("[Login]{0} {1} - {2}", code, info, JsonConvert.SerializeObject(data)));
            // Code 0 is treated as success here; any other code only produces the log line above.
            if (code == 0)
            {
                string ccdata = JsonConvert.SerializeObject(data);

                Debug.Log("SMS Login return:" + ccdata);
            }
        }

        // Update is called once per frame
        void Update()
        {

        }
    }

    public class SMScustomUI : ILoginCustomUI
    {
        /// <summary>
        /// Each event starts with an empty lambda, so raising it works even when nothing has
        /// subscribed.
        /// </summary>
        public event System.Action<System.Action<System.Collections.Generic.List<string>>> GetCountryCode = (System.Action<System.Collections.Generic.List<string>> a) => { };
        public event System.Action<string, string, System.Action<int>> RequestToken = (string a, string b, System.Action<int> c) => { };
        public event System.Action Close = () => { };
        public event System.Action<string, string, string> Verify = (string a, string b, string c) => { };

        public void Open()
        {
            // The int passed to the callback selects the status text. Codes not listed leave m_msg
            // unchanged but are still logged.
            RequestToken(LoginSampleSMS.m_code, LoginSampleSMS.m_phoneNumber, (code) =>
            {
                switch (code)
                {
                    case 0: LoginSampleSMS.m_msg = "短信发送成功"; break;
                    case 8302: LoginSampleSMS.m_msg = "发送太频繁请稍后再试"; break;
                    case 8303: LoginSampleSMS.m_msg = "无效的手机号"; break;
                    case 8304: LoginSampleSMS.m_msg = "参数错误"; break;
                    case 8300: LoginSampleSMS.m_msg = "发送失败"; break;
                    case 8301: LoginSampleSMS.m_msg = "当天发送短信数量超限"; break;
                }
                Debug.Log("SMS req token:" + code);
            });
        }
    }
}
