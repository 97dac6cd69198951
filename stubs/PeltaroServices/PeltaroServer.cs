// Stand-in for PELTARO's outside servers (account/login, IAP verify, portal remote config, redeem): one small HTTP service on 127.0.0.1:18931.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PeltaroServices
{
    // Paths (the shipped configs point here):
    //  account/...  login server (LoginManager Login_URL): signin signs in a guest ("guest" auth) with the account id
    //               "guest-" + first 8 hex of SHA1(deviceId); accounts/me answers that account; logout; sms/token (an SMS code
    //               asked for a phone) answers 0 for a well-formed number, 8303 otherwise, and sends nothing; anything else refused (8400)
    //  iap/...      IAP verify server (IAPManager IAPVerify_URL): every query answers no deal paid, unless AddPaidDeal added one;
    //               IAP_Processed moves deals to processed; alipay/order hands out an order string (the store then answers unpaid)
    //  api/...      portal (CommonConfig "PELTARO Support" Portal_URL): generalconfig lists one "default" config per type,
    //               api/config/<type> serves a small fixed JSON
    //  redeem/...   redeem service (Redeem_URL): refuses (403)
    public static class PeltaroServer
    {
        public const string BaseUrl = "http://127.0.0.1:18931/";

        public sealed class Call
        {
            public string Method { get; internal set; }
            public string Path { get; internal set; }
            public string Body { get; internal set; }
        }

        private sealed class Account
        {
            public string accountId;
            public string deviceId;
            public string trackingId;
        }

        private sealed class Deal
        {
            public string TransactionID;
            public string PayItem;
        }

        private const string FrameworkConfig = "{\"AdManager_BannedSDKs\":[],\"AnalyticsManager_BannedSDKs\":[]}";
        private const string AdMediationConfig = "{\"ADConfigID\":\"0\",\"ADEnable\":true,\"ADConfigEnable\":false,\"FirstImpression\":false,"
            + "\"ADConfigUpdateInterval\":600,\"ADPlayTimeout\":30,\"FirstImpressionTiers\":[],\"PriorityOrder\":[],\"BannedADProviders\":[],\"RegionConfig\":[]}";

        private static readonly object sync = new object();
        private static HttpListener listener;
        private static readonly Dictionary<string, Account> sessions = new Dictionary<string, Account>();
        private static readonly Dictionary<string, List<Deal>> unprocessed = new Dictionary<string, List<Deal>>();
        private static readonly Dictionary<string, List<Deal>> processed = new Dictionary<string, List<Deal>>();
        private static readonly List<Call> received = new List<Call>();

        // Starts the service (once per process) and returns its base URL.
        public static string Start()
        {
            lock (sync)
            {
                if (listener != null)
                {
                    return BaseUrl;
                }
                var l = new HttpListener();
                l.Prefixes.Add(BaseUrl);
                try
                {
                    l.Start();
                }
                catch (HttpListenerException e)
                {
                    throw new InvalidOperationException("PeltaroServer: cannot listen on " + BaseUrl + " (" + e.Message + ")", e);
                }
                listener = l;
                new Thread(() => Serve(l)) { IsBackground = true, Name = "PeltaroServer" }.Start();
                return BaseUrl;
            }
        }

        // Test hook: forgets sessions, deals and the calls received.
        public static void Reset()
        {
            lock (sync)
            {
                sessions.Clear();
                unprocessed.Clear();
                processed.Clear();
                received.Clear();
            }
        }

        // Test hook: makes the verify server find a paid, unprocessed deal of `sku` for that client; returns its transaction id.
        public static string AddPaidDeal(string clientId, string sku, string transactionId = null)
        {
            transactionId = transactionId ?? "opus-standin-" + Guid.NewGuid().ToString("N");
            lock (sync)
            {
                DealsOf(unprocessed, clientId).Add(new Deal { TransactionID = transactionId, PayItem = sku + "*1" });
            }
            return transactionId;
        }

        // Test hook: the calls received so far ("GET", "/api/generalconfig", body).
        public static IList<Call> Received
        {
            get
            {
                lock (sync)
                {
                    return received.ToArray();
                }
            }
        }

        // The account id the login server gives the guest of that device.
        public static string GuestAccountId(string deviceId)
        {
            using (var sha1 = SHA1.Create())
            {
                byte[] hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(deviceId ?? string.Empty));
                return "guest-" + BitConverter.ToString(hash, 0, 4).Replace("-", string.Empty).ToLowerInvariant();
            }
        }

        private static void Serve(HttpListener l)
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = l.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private static void Handle(HttpListenerContext context)
        {
            int status = 200;
            string answer;
            try
            {
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                string path = context.Request.Url.AbsolutePath;
                string method = context.Request.HttpMethod;
                lock (sync)
                {
                    received.Add(new Call { Method = method, Path = path, Body = body });
                    answer = Route(method, path.Trim('/').Split('/'), body, context.Request.Headers, ref status);
                }
            }
            catch (Exception e)
            {
                status = 500;
                answer = JsonConvert.SerializeObject(new { code = 8000, message = e.Message });
            }
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
            }
        }

        private static string Route(string method, string[] parts, string body, System.Collections.Specialized.NameValueCollection headers, ref int status)
        {
            switch (parts[0])
            {
                case "account":
                    return AccountService(method, string.Join("/", parts, 1, parts.Length - 1), body, headers["X-ACSDK-SESSION"], ref status);
                case "iap":
                    return VerifyService(parts, body, ref status);
                case "api":
                    return Portal(parts, headers["ConfigType"], ref status);
                case "redeem":
                    status = 403;
                    return "{\"responseStatus\":{\"errorCode\":\"Forbidden\",\"message\":\"redeem refused\"}}";
                default:
                    status = 404;
                    return "{\"code\":8004,\"message\":\"no such service\"}";
            }
        }

        private static string AccountService(string method, string api, string body, string session, ref int status)
        {
            JObject request = ParseObject(body);
            Account account;
            switch (api)
            {
                case "signin":
                    JObject auth = request["auth"] as JObject;
                    string deviceId = (string)request["deviceId"];
                    if (auth == null || (string)auth["type"] != "guest" || string.IsNullOrEmpty(deviceId))
                    {
                        status = 403;
                        return "{\"code\":8500,\"message\":\"only a guest signs in here\"}";
                    }
                    account = new Account { accountId = GuestAccountId(deviceId), deviceId = deviceId, trackingId = (string)request["trackingId"] };
                    string key = "opus-session-" + Guid.NewGuid().ToString("N");
                    sessions[key] = account;
                    return JsonConvert.SerializeObject(new { sessionKey = key });
                case "accounts/me":
                    if (string.IsNullOrEmpty(session) || !sessions.TryGetValue(session, out account))
                    {
                        status = 401;
                        return "{\"code\":8500,\"message\":\"not signed in\"}";
                    }
                    if (method == "POST" && request["trackingId"] != null)
                    {
                        account.trackingId = (string)request["trackingId"];
                    }
                    return JsonConvert.SerializeObject(new
                    {
                        accountId = account.accountId,
                        trackingId = account.trackingId,
                        auths = new[] { new { type = "guest", id = account.deviceId } }
                    });
                case "sms/token":
                    // well-formed: a country code of 1-3 digits and a number of 6-14 digits
                    if (!Regex.IsMatch((string)request["countryCode"] ?? "", @"^\d{1,3}$") || !Regex.IsMatch((string)request["phone"] ?? "", @"^\d{6,14}$"))
                    {
                        status = 400;
                        return "{\"code\":8303,\"message\":\"invalid phone number\"}";
                    }
                    return "{}";
                case "logout":
                    if (!string.IsNullOrEmpty(session))
                    {
                        sessions.Remove(session);
                    }
                    return "{}";
                default:
                    status = 403;
                    return "{\"code\":8400,\"message\":\"not supported: only guest sign-in\"}";
            }
        }

        private static string VerifyService(string[] parts, string body, ref int status)
        {
            JObject request = ParseObject(body);
            string clientId = (string)request["clientid"] ?? string.Empty;
            switch (parts.Length > 1 ? parts[1] : string.Empty)
            {
                case "IAP_Query":
                    return JsonConvert.SerializeObject(DealsOf(unprocessed, clientId));
                case "IAP_QueryAll":
                case "IAP_QueryAllDetails":
                    return JsonConvert.SerializeObject(new { unprocessed = DealsOf(unprocessed, clientId), processed = DealsOf(processed, clientId) });
                case "IAP_QuerySubscription":
                    return "[]";
                case "IAP_Processed":
                    var trans = request["trans"] as JArray ?? new JArray();
                    foreach (JToken id in trans)
                    {
                        Deal deal = DealsOf(unprocessed, clientId).Find(d => d.TransactionID == (string)id);
                        if (deal != null)
                        {
                            DealsOf(unprocessed, clientId).Remove(deal);
                            DealsOf(processed, clientId).Add(deal);
                        }
                    }
                    return "OK";
                case "IAPLogRequest":
                    return "{}";
                case "clientid":
                    return "OK";
                case "alipay":
                    return JsonConvert.SerializeObject(new { result = "opus-standin-order&sku=" + (string)request["sku"] + "&clientid=" + clientId });
                default:
                    status = 404;
                    return "{\"code\":8004,\"message\":\"no such verify call\"}";
            }
        }

        private static string Portal(string[] parts, string configType, ref int status)
        {
            if (parts.Length == 2 && parts[1] == "generalconfig")
            {
                return JsonConvert.SerializeObject(new[] { new { version = "default", url = BaseUrl + "api/config/" + configType, abid = string.Empty, abtag = 0 } });
            }
            if (parts.Length == 3 && parts[1] == "config")
            {
                switch (parts[2])
                {
                    case "FrameworkConfig":
                        return FrameworkConfig;
                    case "AdMediationConfig":
                        return AdMediationConfig;
                    default:
                        return "{}";
                }
            }
            status = 404;
            return "{\"code\":8004,\"message\":\"no such portal call\"}";
        }

        private static List<Deal> DealsOf(Dictionary<string, List<Deal>> deals, string clientId)
        {
            List<Deal> list;
            if (!deals.TryGetValue(clientId, out list))
            {
                list = new List<Deal>();
                deals[clientId] = list;
            }
            return list;
        }

        private static JObject ParseObject(string body)
        {
            try
            {
                return JObject.Parse(body);
            }
            catch (Exception)
            {
                return new JObject();
            }
        }
    }
}
