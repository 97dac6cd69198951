/*
 * Wraps account-service HTTP endpoints (sign-in, pre-sign-in, account lookup, bindings, link
 * codes, SMS tokens, logout) for a Unity client. Each method builds a Hashtable, serializes it to
 * JSON with Newtonsoft, and hands it to ClientAPI.HttpPost or HttpGet with this component as host.
 * It then reshapes the response Hashtable into the caller's callback form. A response code of 0 is
 * treated as success, and any other code is forwarded unchanged with null data. The only field is
 * the shared instance; the account lookup also branches on login data held by LoginManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

namespace PELTARO
{
    public class ClientProtocol : MonoBehaviour
    {
        /// <summary>
        /// Backs Instance; it is set on first access and then reused.
        /// </summary>
        static ClientProtocol mInstance = null;

        public ClientProtocol()
        {
        }
        public static ClientProtocol Instance
        {
            get
            {
                // The first access creates a dedicated GameObject and attaches the component;
                // DontDestroyOnLoad keeps that host object alive across scene loads.
                if (mInstance == null)
                {
                    var obj = new GameObject("ClientProtocol");
                    UnityEngine.Object.DontDestroyOnLoad(obj);
                    mInstance = obj.AddComponent<ClientProtocol>();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// Signs in with either a transfer token or a third-party credential and returns the
        /// session key. For type "wechat" the token is sent as transtoken, and id and provider are
        /// ignored; any other type puts them in a nested auth object. The optional session is
        /// forwarded to ClientAPI.
        /// </summary>
        public void API_Signin(string type, string deviceId, string id, string token, Action<int, Dictionary<string, string>> cb, string session = null, string provider = null)
        {
            Hashtable data = new Hashtable();
            data.Add("deviceId", deviceId);
            // A new tracking id is generated for each call rather than reused.
            data.Add("trackingId", TrackingID.CreateNewTrackingID());

            if (type == "wechat")
            {
                data.Add("transtoken", token);
            }
            else
            {
                Hashtable auth = new Hashtable()
                {
                    {"type",type},
                    {"id",id},
                    {"token",token}
                };
                // provider is only included when non-empty, so null and "" produce the same body.
                if (!string.IsNullOrEmpty(provider))
                {
                    auth.Add("provider", provider);
                }
                data.Add("auth", auth);
            }
            var body = JsonConvert.SerializeObject(data);

            Debug.Log("signin post:" + body);
            // The final two arguments are the caller's session and no extra dictionary.
            ClientAPI.HttpPost(this, "signin", body, (int code, Dictionary<string, string> info, Hashtable ret) =>
            {
                var retdic = ret;
                Dictionary<string, string> dic = new Dictionary<string, string>();
                Debug.Log("signin>>>>>>>>" + code);
                if (code == 0)
                {
                    // A missing sessionKey yields null through the as-cast, and that null is still
                    // returned with code 0.
                    var sessionKey = retdic["sessionKey"] as string;
                    dic.Add("sessionKey", sessionKey);
                    cb(0, dic);
                }
                else
                {
                    cb(code, null);
                }

            }, session, null);
        }

        /// <summary>
        /// Hits the same signin endpoint as API_Signin's wechat branch, with transCode as
        /// transtoken and no session argument.
        /// </summary>
        public void API_SigninTranscode(string deviceId, string transCode, Action<int, Dictionary<string, string>> cb)
        {
            Hashtable data = new Hashtable();
            data.Add("deviceId", deviceId);
            data.Add("trackingId", TrackingID.CreateNewTrackingID());
            data.Add("transtoken", transCode);

            var body = JsonConvert.SerializeObject(data);
            ClientAPI.HttpPost(this, "signin", body, (int code, Dictionary<string, string> info, Hashtable ret) =>
            {
                var retdic = ret;
                if (code == 0)
                {
                    var sessionKey = retdic["sessionKey"] as string;
                    Debug.Log("session key:" + sessionKey);
                    cb(0, new Dictionary<string, string>() { { "sessionKey", sessionKey } });
                }
                else
                {
                    cb(code, null);
                }

            }, null, null);
        }

        /// <summary>
        /// Calls presignin with the same auth layout as API_Signin, never the transtoken form. On
        /// success it renames response keys: userId becomes "userid" and transfer becomes
        /// "transtoken". Either may be absent, so code 0 can come with an empty dictionary.
        /// </summary>
        internal void API_Presignin(string type, string deviceId, string id, string token, Action<int, Dictionary<string, string>> cb, string session = null, string provider = null)
        {
            Hashtable data = new Hashtable();
            data.Add("deviceId", deviceId);
            data.Add("trackingId", TrackingID.CreateNewTrackingID());
            Hashtable auth = new Hashtable()
            {
                {"type",type},
                {"id",id},
                {"token",token}
            };
            if (!string.IsNullOrEmpty(provider))
            {
                auth.Add("provider", provider);
            }
            data.Add("auth", auth);
            var body = JsonConvert.SerializeObject(data);
        
            Debug.Log("presign post:" + body);
            ClientAPI.HttpPost(this, "presignin", body, (int code, Dictionary<string, string> info, Hashtable ret) =>
            {
                var retdic = ret;
                Dictionary<string, string> dic = new Dictionary<string, string>();
                Debug.Log("presign>>>>>>>>" + code);
                if (code == 0)
                {
                    if (retdic.ContainsKey("userId"))
                    {
                        dic.Add("userid", retdic["userId"].ToString());
                    }
                    if (retdic.ContainsKey("transfer"))
                    {
                        dic.Add("transtoken", retdic["transfer"].ToString());
                    }
                    cb(0, dic);
                }
                else
                {
                    cb(code, null);
                }

            }, session, null);
        }

        /// <summary>
        /// Fetches the current account as LoginData. With no trackingId in LoginManager's login
        /// data it POSTs a new tracking id and persists the result via SaveAccount; otherwise it
        /// GETs with an empty JSON body and saves nothing. A non-empty usage is passed as an
        /// X-ACSDK-USAGE entry in the last argument.
        /// </summary>
        public void API_GetAccounts(Action<int, string, LoginData> cb, string session = null, string usage = null)
        {
            string body;
            if (string.IsNullOrEmpty(SingletonMonoBehaviourClass<LoginManager>.instance.GetLoginData().trackingId))//非常强制得刷新一下accountsme
            {
                Hashtable data = new Hashtable();
                data.Add("trackingId", TrackingID.CreateNewTrackingID());

                body = JsonConvert.SerializeObject(data);
                ClientAPI.HttpPost(this, "accounts/me", body, (int code, Dictionary<string, string> info, Hashtable ret) =>
                {
                    if (code == 0)
                    {
                        LoginData login = null;
                        try
                        {
                            // The response Hashtable is round-tripped through JSON so Newtonsoft
                            // can map it onto LoginData; a failure in mapping or saving reports
                            // 8502, and return skips the success callback.
                            login = JsonConvert.DeserializeObject<LoginData>(JsonConvert.SerializeObject(ret));
                            login.SaveAccount();
                        }
                        catch (Exception e)
                        {
                            Debug.Log("parser logindata eror:" + e.Message + " " + e.StackTrace);
                            cb(8502, null, null);
                            return;
                        }
                        cb(code, null, login);
                    }
                    else
                    {
                        cb(code, null, null);
                    }
                }, session,  string.IsNullOrEmpty(usage) ? null : new Dictionary<string, string>() { { "X-ACSDK-USAGE",  usage} });
            }
            else 
            {
                body = "{}";
                ClientAPI.HttpGet(this, "accounts/me", body, (int code, Dictionary<string, string> info, Hashtable ret) =>
                {
                    if (code == 0)
                    {
                        LoginData login = null;
                        try
                        {
                            // Nothing is saved here, so only a mapping failure leads to 8502.
                            login = JsonConvert.DeserializeObject<LoginData>(JsonConvert.SerializeObject(ret));
                        }
                        catch (Exception e)
                        {
                            Debug.Log("parser logindata eror:" + e.Message + " " + e.StackTrace);
                            cb(8502, null, null);
                            return;
                        }

                        cb(code, null, login);
                    }
                    else
                    {
                        cb(code, null, null);
                    }
                }, session, string.IsNullOrEmpty(usage) ? null : new Dictionary<string, string>() { { "X-ACSDK-USAGE", usage } });
            }
            
        }
        /// <summary>
        /// Binds a credential to the signed-in account. istranstoken is sent as a boolean
        /// transtoken field and also sets the callback shape: in that mode the transfer value and
        /// serialized auth are collected but delivered only when code is 0.
        /// </summary>
        public void API_Bindings(string type, string uid, string token, bool istranstoken, Action<int, Dictionary<string, string>> cb, string provider=null)
        {
            string body;
            Hashtable data = new Hashtable();
            Hashtable auth = new Hashtable()
            {
                {"type",type},
                {"id",uid},
                {"token",token}
            };
            if (!string.IsNullOrEmpty(provider))
            {
                auth.Add("provider", provider);
            }
            data.Add("auth", auth);
            data.Add("transtoken", istranstoken);
            body = JsonConvert.SerializeObject(data);

            ClientAPI.HttpPost(this, "accounts/me/bindings", body, (int code, Dictionary<string, string> info, Hashtable ret) =>
            {
                var retdic = ret;
                Hashtable retdata = null;

                string trantype = string.Empty;
                string id = string.Empty;
                string transfer = string.Empty;

                // auth is read before code is checked, so these fields come from whatever body
                // returned; the as-casts turn missing or non-string values into null, hence the
                // null check on transfer below.
                if (retdic.Contains("auth")) {
                    retdata = retdic["auth"] as Hashtable;

                    if (retdata != null)
                    {
                        trantype = retdata["type"] as string;
                        id       = retdata["id"] as string;
                        transfer = retdata["transfer"] as string;
                    }
                }
                
                if (istranstoken)
                {
                    Debug.Log("transtoken:" + transfer);
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    if (transfer != null)
                    {
                        dic.Add("transtoken", transfer);
                    }
                    if (retdata != null)
                    {
                        dic.Add("auth", JsonConvert.SerializeObject(retdata));
                    }
                    if (code == 0)
                    {
                        cb(code, dic);
                    }
                    else
                    {
                        cb(code, null);
                    }
                }
                else if (code == 0)
                {
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    // If the response lacked an auth object, retdata is null and Newtonsoft
                    // serializes it as the string "null".
                    dic.Add("auth", JsonConvert.SerializeObject(retdata));
                    cb(code, dic);
                }
                else
                {
                    cb(code, null);
                }

            }, null, null);
        }
        /// <summary>
        /// Requests a transfer code by posting a null auth with transtoken true. The third callback
        /// argument carries the transfer code on success, or the exception message alongside
        /// RetCode.InternalError if reading the response throws.
        /// </summary>
        public void API_BindingsTranstoken(Action<int, string,string> cb)
        {
            Hashtable auth = new Hashtable()
            {
                {"auth",null},
                {"transtoken",true}
            };
            string body = JsonConvert.SerializeObject(auth);
            ClientAPI.HttpPost(this, "accounts/me/bindings", body, (int code, Dictionary<string, string> info, Hashtable ret) => {
                if (code == 0)
                {
                    try
                    {
                        var retdic = ret;

                        var transfer = retdic["transfer"] as string;
                        Debug.Log("transfer code:" + transfer);
                        cb(0, null, transfer);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e.Message + string.Empty + e.StackTrace);
                        cb(RetCode.InternalError, null, e.Message);
                    }
                }
                else
                {
                    cb(code, null, null);
                }
            }, null, null);
        }
        /// <summary>
        /// Unbinds the credential identified by type and uid with no token; transtoken is added
        /// only when non-empty. Both data slots of the callback are null on every path, so only the
        /// code matters.
        /// </summary>
        public void API_Unbind(string type, string uid, Action<int, Dictionary<string, string>,string> cb, string transtoken = null)
        {
            Hashtable data = new Hashtable()
            {
                {"auth",new Hashtable(){
                                {"type",type},
                                {"id",uid},
                           }}
            };
            if (!string.IsNullOrEmpty(transtoken))
            {
                data.Add("transtoken", transtoken);
            }
            string body = JsonConvert.SerializeObject(data);
            ClientAPI.HttpPost(this, "accounts/me/bindings/unbind", body, (int code, Dictionary<string, string> info, Hashtable ret) =>
            {
                if (code == 0)
                {
                    cb(code, null, null);
                }
                else
                {
                    cb(code, null, null);
                }

            }, null, null);
        }
        /// <summary>
        /// Posts action "create" to the link endpoint; the third callback argument is the returned
        /// linkcode, or the exception message with RetCode.InternalError on a read failure.
        /// </summary>
        public void API_Link(Action<int, string, string> cb)
        {
            Hashtable data = new Hashtable()
            {
                {"action","create"}
            };
            string body = JsonConvert.SerializeObject(data);
            ClientAPI.HttpPost(this, "accounts/me/link", body, (int code, Dictionary<string, string> info, Hashtable ret) =>
            {
                if (code == 0)
                {
                    try
                    {
                        var retdic = ret;
                        var linkcode = retdic["linkcode"] as string;
                        cb(0, null, linkcode);
                    }
                    catch (Exception e)
                    {
                        Debug.LogError(e.Message + " " + e.StackTrace);
                        cb(RetCode.InternalError, null, e.Message);
                    }
                }
                else
                {
                    cb(code, null, null);
                }

            }, null, null);
        }
        /// <summary>
        /// Posts action "apply" with the given linkcode to the same endpoint as API_Link and
        /// returns the response's transfer value, null if absent.
        /// </summary>
        public void API_LinkApply(string linkcode, Action<int, string, string> cb)
        {
            Hashtable data = new Hashtable()
            {
                {"action","apply"},
                {"linkcode",linkcode}
            };
            string body = JsonConvert.SerializeObject(data);
            ClientAPI.HttpPost(this, "accounts/me/link", body, (int code, Dictionary<string, string> info, Hashtable ret) =>
            {
                if (code == 0)
                {
                    var retdic = ret;
                    var transfer = retdic["transfer"] as string;
                    cb(0, null, transfer);
                }
                else
                {
                    cb(code, null, null);
                }

            }, null, null);
        }
        public void API_RequestSMSToken(string countryCode, string phone, Action<int> cb)
        {
            Hashtable data = new Hashtable()
            {
                {"countryCode",countryCode},
                {"phone",phone}
            };
            string body = JsonConvert.SerializeObject(data);
            // Only the response code reaches the caller; the body is discarded.
            ClientAPI.HttpPost(this, "sms/token", body, (int code, Dictionary<string, string> info, Hashtable ret) => cb(code), null, null);
        }
        /// <summary>
        /// The outcome is only logged; the caller gets no callback and no local state is cleared.
        /// </summary>
        public void API_Logout()
        {
            string body = "{}";
            ClientAPI.HttpPost(this, "logout", body, (int code, Dictionary<string, string> info, Hashtable ret) =>
            {
                if (code == 0)
                {
                    Debug.Log("logout success");
                }
                else
                {
                    Debug.Log("logout error:" + code);
                }
            }, null, null);
        }
    }


}
