/*
 * Sends JSON requests to the account service under LoginManager's Login_URL and turns each reply
 * into one callback carrying a code, an info dictionary and the parsed body. Send builds the URL
 * and the headers, attaching a session header from the given session or else LoginManager's stored
 * one. It then hands the request to PELTAROHttpRequest. When the request completes, the body is
 * parsed into nested Hashtables and ArrayLists and a code is chosen from the HTTP status.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace PELTARO
{
    /// <summary>
    /// Calls the account service: api is the path under the LoginManager's Login_URL, the answer's JSON comes back as a Hashtable.
    /// Code 0 is success; otherwise the service's "code" (or 8003 when it could not be reached).
    /// </summary>
    public static class ClientAPI
    {
        public const string SESSION_HEADER = "X-ACSDK-SESSION";
        private const float TIMEOUT = 30f;

        public static void HttpPost(ClientProtocol owner, string api, string body, Action<int, Dictionary<string, string>, Hashtable> callback, string session = null, Dictionary<string, string> headers = null)
        {
            Send(owner, "POST", api, body, callback, session, headers);
        }

        public static void HttpGet(ClientProtocol owner, string api, string body, Action<int, Dictionary<string, string>, Hashtable> callback, string session = null, Dictionary<string, string> headers = null)
        {
            // The body argument is dropped, and GET always sends an empty string.
            Send(owner, "GET", api, string.Empty, callback, session, headers);
        }

        private static void Send(ClientProtocol owner, string method, string api, string body, Action<int, Dictionary<string, string>, Hashtable> callback, string session, Dictionary<string, string> headers)
        {
            LoginManager manager = SingletonMonoBehaviourClass<LoginManager>.instance;
            string baseurl = manager.Login_URL;
            // With no base URL, nothing is sent and NetworkFailed is reported at once, inside this
            // call.
            if (string.IsNullOrEmpty(baseurl))
            {
                UnityEngine.Debug.LogError("[ClientAPI] LoginManager Login_URL is not set");
                if (callback != null)
                {
                    callback(RetCode.NetworkFailed, null, null);
                }
                return;
            }
            // Joins with exactly one slash when the base lacks one. Base "svc" or "svc/" with api
            // "accounts/me" both give "svc/accounts/me".
            string url = baseurl.EndsWith("/") ? baseurl + api : baseurl + "/" + api;

            Dictionary<string, string> allheaders = new Dictionary<string, string>();
            allheaders["Accept"] = "application/json";
            allheaders["Content-Type"] = "application/json";
            // An explicit session wins. Otherwise the manager's saved session is used, and the
            // header is left out when both are empty.
            string usesession = string.IsNullOrEmpty(session) ? manager.Session : session;
            if (!string.IsNullOrEmpty(usesession))
            {
                allheaders[SESSION_HEADER] = usesession;
            }
            // Caller headers are copied last, so they override Accept, Content-Type and the
            // session header.
            if (headers != null)
            {
                foreach (var pair in headers)
                {
                    allheaders[pair.Key] = pair.Value;
                }
            }

            PELTAROHttpRequest.MakeNormalRequest("ClientAPI_" + api, method, url, body, allheaders, TIMEOUT, (result, response) =>
            {
                // With no owner or no callback, the reply is dropped without reporting anything.
                if (owner == null || callback == null)
                {
                    return;
                }
                if (response == null)
                {
                    callback(RetCode.NetworkFailed, null, null);
                    return;
                }
                // An unparseable body becomes an empty Hashtable, so ret is never null here.
                Hashtable ret = ParseBody(response.Text);
                Dictionary<string, string> info = new Dictionary<string, string>();
                if (ret.ContainsKey("message") && ret["message"] != null)
                {
                    info.Add("message", ret["message"].ToString());
                }
                int code = RetCode.OK;
                // A status of 200 always gives OK. Any other status takes the body's "code" field,
                // for example 401 with {"code":1002} gives 1002. When the field is missing, the
                // Hashtable indexer yields null and InternalError is used.
                if (response.status != 200)
                {
                    code = ret["code"] != null ? Convert.ToInt32(ret["code"]) : RetCode.InternalError;
                }
                callback(code, info, ret);
            });
        }

        /// <summary>
        /// JObject.Parse throws on null text, on invalid JSON and on a top-level array. Every such
        /// exception becomes an empty table.
        /// </summary>
        private static Hashtable ParseBody(string text)
        {
            try
            {
                JObject obj = JObject.Parse(text);
                return (Hashtable)ToPlain(obj);
            }
            catch (Exception)
            {
                return new Hashtable();
            }
        }

        /// <summary>
        /// Converts recursively: objects become Hashtables, arrays become ArrayLists, and leaves
        /// become their JValue.Value. JSON integers therefore arrive as long, which is why the code
        /// is read with Convert.ToInt32.
        /// </summary>
        private static object ToPlain(JToken token)
        {
            switch (token.Type)
            {
                case JTokenType.Object:
                    Hashtable table = new Hashtable();
                    foreach (JProperty property in ((JObject)token).Properties())
                    {
                        table[property.Name] = ToPlain(property.Value);
                    }
                    return table;
                case JTokenType.Array:
                    ArrayList list = new ArrayList();
                    foreach (JToken item in (JArray)token)
                    {
                        list.Add(ToPlain(item));
                    }
                    return list;
                default:
                    return ((JValue)token).Value;
            }
        }
    }
}
