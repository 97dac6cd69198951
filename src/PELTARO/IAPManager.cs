/*
 * Runs in-app purchases for a Unity game. It keeps a static table that maps each SKU to its
 * product, sends purchase, restore and confirm requests to SDK-specific handlers through
 * DispatchCall, and asks a verification server over HTTP for unprocessed, processed, detailed and
 * subscription deals. A purchase starts in PurchaseItem, which needs a non-empty _userid and opens
 * an IAPLogger record. An SDK path such as the AlipayIAPSDKInfo handlers then requests a server
 * order, and its success event starts a retrying query so the verified deal reaches the caller's
 * result callback. The caller later passes the transaction ids to MakePurchaseProcessed, which
 * notifies the server, moves the logger records to ENDPURCHASE and forwards the ids to the SDK
 * handlers. IAPVerifier keeps the server URL and client id as static state that each public query
 * method refreshes from IAPVerify_URL and _userid, while Update keeps _userid current and paces
 * the logger's save and upload.
 */
#define DEF_DISABLE_DEBUGLOG
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Text;

namespace PELTARO
{
    /// <summary>
    /// Manager built on BaseManager over IAPSDKInfo and IAPSDKEnum. The SDK-specific handlers below
    /// are named by an action prefix followed by an IAPSDKEnum member name, such as
    /// PurchaseItem_AlipayIAPSDKInfo or UnInit_OppoIAPSDKInfo. These are the same prefixes this
    /// class passes to DispatchCall: Init_, PurchaseItem_, RestorePurchase_, UnInit_ and
    /// ConfirmPurchasedItem_.
    /// </summary>
    [Serializable]
    [MacroDependency("LOG_CISIAP")]
    [PELTAROFrameworkNativeConfigAndroid("com.peltaro.cisframework.PELTAROApplication", "com.peltaro.alipay.MainActivity", "Allipay")]
    public class IAPManager : BaseManager<IAPManager, IAPSDKInfo, IAPSDKEnum>
    {
        #region Utility
        /// <summary>
        /// Client id sent with every server call and returned in every callback. It is read from
        /// the service header in Init and again on every frame in Update, so it can stay empty
        /// until the header carries one. While it is empty, PurchaseItem refuses to start.
        /// </summary>
        private string _userid;
        private const string LOG_MACRO = "LOG_CISIAP";
        public System.Action reloadGameAction;

        /// <summary>
        /// Base URL of the verification server, read from the config key IAPVerify_URL with a
        /// built-in global default. When the DNS check reports China and the URL is exactly the
        /// built-in global endpoint, it becomes the built-in China endpoint, and the reverse
        /// happens for Global. Because the value is worked out again on each read, callers that
        /// fetch it per request follow a later change of the DNS result.
        /// </summary>
        [BaseManagerGlobalConfig]
        public string IAPVerify_URL
        {
            get
            {
                string url = (string)config["IAPVerify_URL"];
                if (string.IsNullOrEmpty(url))
                {
                    url = "https://iap.store-backend.example";
                }
                // The swaps need an exact string match, so a configured URL with another host, or
                // with an added trailing slash, comes back unchanged.
                if (DnsChecker.instance.result == DnsLocationDetector.ResultEnum.China
                    && url == "https://iap.store-backend.example")
                {
                    url = "https://iap-cn.store-backend.example:8443";
                }
                if (DnsChecker.instance.result == DnsLocationDetector.ResultEnum.Global
                    && url == "https://iap-cn.store-backend.example:8443")
                {
                    url = "https://iap.store-backend.example";
                }
                return url;
            }
            set
            {
                // Writes straight into config; the region swap above still applies the next time
                // the value is read.
                config["IAPVerify_URL"] = value;
            }
        }
        /// <summary>
        /// These two counters hold the automatic retries left for the unprocessed-deal loop and the
        /// all-deal loop. -1 means no loop is armed; a non-empty result, an exception, or running
        /// out of retries puts the counter back to -1.
        /// </summary>
        private int _autoQueryTimes = -1;
        private int _autoQueryAllTimes = -1;
        private string _iapprefix = "Restore";

        /// <summary>
        /// SKU-to-product table. It is static, so every instance and every SDK handler sees the
        /// same data. Init fills it from code, and a remote IAPManager_ProductInfo list replaces it
        /// whole.
        /// </summary>
        public static Dictionary<string,IAPProductInfo> Products
        {
            get { return _products; }
        }
        private static Dictionary<string,IAPProductInfo> _products = new Dictionary<string, IAPProductInfo>();

        /// <summary>
        /// Stores the action that ReloadGame runs; until one is set, ReloadGame does nothing.
        /// </summary>
        public void SetReloadGameAction(System.Action _action)
        {
            reloadGameAction = _action;
        }

        public void ReloadGame()
        {
            if (reloadGameAction != null)
            {
                reloadGameAction.Invoke();
            }
        }
        /// <summary>
        /// Builds the product table from the given list, reloads the persisted purchase log,
        /// subscribes to framework config broadcasts, and applies the current framework config
        /// before handing the callback to base.Init. The order matters because a remote
        /// IAPManager_ProductInfo entry applied in the second step replaces the whole table built
        /// from code. Products passed in here therefore survive only when no remote list is
        /// present.
        /// </summary>
        public void Init(List<IAPProductInfo> products,
            System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
            _products.Clear();
            // Read here as well as in Update, so a purchase made before the first Update already
            // has an id if the header carries one.
            _userid = ServiceHelper.GetHeaderInfo().userid;
            IAPLogger.LoadIAPLoggerFromLocalPersistant();
            foreach (var product in products)
            {
                // A duplicate SKU is only a warning and the later entry wins. For example, two
                // products with sku coins leave only the second one in the table.
                if (_products.ContainsKey(product.sku))
                {
                    Debug.LogWarning("IAP Manager Warning:" + product.sku + "already exist!");
                    _products[product.sku] = product;
                }
                else
                {
                    _products.Add(product.sku, product);
                }
            }
            // Later broadcasts reach _MessengerSignalHandler, which applies the product list again
            // from their content.
            Messenger.RegisterListener("PELTARO_FrameworkConfig", _MessengerSignalHandler);//register to framework config
            // Applies any remote product list already in the framework config, so the table is
            // final before base.Init runs the SDK init callbacks.
            _TryGetProductInfoRemoteConfig(FrameworkConfig.GetFrameworkConfig());
            base.Init(null, callback);
        }

        /// <summary>
        /// Restores through the SDK itself when one of the two Unity SDK infos or the TaptapDLC
        /// info is active, dispatching RestorePurchase_ with the optional sku. Otherwise it falls
        /// back to a single server QueryAllPurchase. When no retry loop is already running, an
        /// empty unprocessed list there is followed by a second OK callback carrying two empty
        /// lists.
        /// </summary>
        public void RestorePurchase(System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> resultcallback, string sku = "")
        {
            // A null info means that SDK is not registered with the manager; both the null check
            // and IsActive must pass before its restore path is used.
            IAPSDKInfo unity324SDK = GetSDKInfo(IAPSDKEnum.UnityIAPSDKInfo);
            IAPSDKInfo unity2017SDK = GetSDKInfo(IAPSDKEnum.Unity2017IAPSDKInfo);
            IAPSDKInfo taptapDLCSDK = GetSDKInfo(IAPSDKEnum.TaptapDLCIAPSDKInfo);

            if ((unity324SDK != null && unity324SDK.IsActive) ||
                (unity2017SDK != null && unity2017SDK.IsActive))
            {
                DispatchCall("RestorePurchase_", resultcallback, sku);
                return;
            }
            else if (taptapDLCSDK != null && taptapDLCSDK.IsActive)
            {
                DispatchCall("RestorePurchase_", resultcallback, sku);
                return;
            }
            else
            {
                // The server fallback reports unprocessed and processed deals in the same
                // four-argument callback shape the SDK restore paths receive.
                QueryAllPurchase(resultcallback);
                return;
            }
        }

        public void UnInit()
        {
            DispatchCall("UnInit_");
        }

        /// <summary>
        /// Only messages whose sender is PELTARO_Support are used, and their content must be a JSON
        /// object. A parse failure or a missing product entry leaves the current product table
        /// untouched.
        /// </summary>
        private void _MessengerSignalHandler(string sender, string content)
        {
            if (string.IsNullOrEmpty(sender) || string.IsNullOrEmpty(content))
            {
                return;
            }
            if (sender == "PELTARO_Support")
            {
                try
                {
                    JObject remoteconfig = JObject.Parse(content);
                    _TryGetProductInfoRemoteConfig(remoteconfig);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Replaces the product table with the JSON list under IAPManager_ProductInfo, but only
        /// when that property exists.
        /// </summary>
        private void _TryGetProductInfoRemoteConfig(JObject config)
        {
            if (config==null)
            {
                return;
            }
            var itemconfig = config.Property("IAPManager_ProductInfo");
            if (itemconfig!=null)
            {
                try
                {
                    // Deserialization runs before Clear, so malformed JSON throws here and the
                    // swallowed exception leaves the old table in place.
                    var products = JsonConvert.DeserializeObject<List<IAPProductInfo>>(itemconfig.Value.ToString());

                    // From this point a valid list is loaded with the same rule as Init: for a
                    // duplicate SKU, the later entry wins.
                    _products.Clear();
                    foreach (var product in products)
                    {
                        if (_products.ContainsKey(product.sku))
                        {
                            Debug.LogWarning("IAP Manager Warning:" + product.sku + "already exist!");
                            _products[product.sku] = product;
                        }
                        else
                        {
                            _products.Add(product.sku, product);
                        }
                    }
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Purchase limited to one SDK: the one-entry filter set, naming spesdk, goes to
        /// DispatchCall ahead of the purchase arguments. When _userid is empty, both callbacks fail
        /// at once with a fixed message and nothing is logged or dispatched.
        /// </summary>
        public void PurchaseItem(string item_sku,
            string additional_info,
            IAPSDKEnum spesdk,
            System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> resultcallback,
            System.Action<string, string, IAPProductInfo> transactioncallback = null)
        {
            HashSet<IAPSDKEnum> filter = new HashSet<IAPSDKEnum>();
            filter.Add(spesdk);

            // The id is checked before anything else because server verification, the purchase log
            // and every callback are keyed by it.
            if (String.IsNullOrEmpty(_userid))
            {
                // callback with failed
                if (resultcallback != null)
                {
                    resultcallback.Invoke("Failed:userid is empty or null.", string.Empty, null, null);
                }
                if (transactioncallback != null)
                {
                    transactioncallback.Invoke("Failed:userid is empty or null.", string.Empty, null);
                }
                return;
            }
            // Opens a STARTPURCHASE log record for this sku. An SDK result later moves that record
            // to complete or failed.
            IAPLogger.StartPurchase(_userid, item_sku);

            DispatchCall("PurchaseItem_",
                filter, item_sku, additional_info, resultcallback, transactioncallback);
        }

        /// <summary>
        /// Same guard and logging as the overload above, but PurchaseItem_ is dispatched with no
        /// SDK filter.
        /// </summary>
        public void PurchaseItem(string item_sku,
            string additional_info,
            System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> resultcallback,
            System.Action<string, string, IAPProductInfo> transactioncallback = null)
        {
            if (String.IsNullOrEmpty(_userid))
            {
                // callback with failed
                if (resultcallback != null)
                {
                    resultcallback.Invoke("Failed:userid is empty or null.", string.Empty, null, null);
                }
                if (transactioncallback != null)
                {
                    transactioncallback.Invoke("Failed:userid is empty or null.", string.Empty, null);
                }
                return;
            }
            IAPLogger.StartPurchase(_userid, item_sku);
            DispatchCall("PurchaseItem_",
                item_sku, additional_info, resultcallback, transactioncallback);
        }


        /// <summary>
        /// Arms the unprocessed-deal retry loop and runs the first query. With the default of 10, a
        /// result that stays empty leads to 11 queries with 10 waits of about 2 seconds between
        /// them. The loop then ends with a final OK and an empty list.
        /// </summary>
        private void _QueryUnprocessedPurchase(System.Action<string, string/*clientid*/, List<IAPDeal>/*list*/> resultcallback, int trytimes = 10)
        {
            _autoQueryTimes = trytimes;
            QueryUnprocessedPurchase(resultcallback);
        }

        /// <summary>
        /// Coroutine step that runs after an empty or failed query and spends one retry. When none
        /// are left, it resets the counter to -1 and reports OK with an empty list; otherwise it
        /// waits and queries again. Trace: with the counter at 0, it decrements to -1 and stops;
        /// with the counter at 1, it decrements to 0, waits, and queries once more.
        /// </summary>
        private System.Collections.IEnumerator NeedNextAutoQuery(System.Action<string, string/*clientid*/, List<IAPDeal>/*list*/> resultcallback)
        {
            _autoQueryTimes--;
            if (_autoQueryTimes < 0)
            {
                _autoQueryTimes = -1;
                if (resultcallback != null)
                {
                    resultcallback.Invoke("OK", _userid, new List<IAPDeal>());
                }
                yield break;
            }
            // Real-time wait, so a paused game with Time.timeScale at 0 still reaches the next
            // retry.
            yield return new WaitForSecondsRealtime(2f);
            QueryUnprocessedPurchase(resultcallback);
        }
        /// <summary>
        /// Points IAPVerifier at the current URL and _userid, then asks the server for unprocessed
        /// deals. The callback fires once per attempt: Failed with a null list, or OK with the
        /// list, which may be empty. While retries are armed, the caller can therefore receive
        /// several OK or Failed calls in a row.
        /// </summary>
        public void QueryUnprocessedPurchase(System.Action<string, string/*clientid*/, List<IAPDeal>/*list*/> resultcallback)
        {

            try
            {
                IAPVerifier.Init(IAPVerify_URL, _userid);
                IAPVerifier.GetUnprocessedDeals((list) => {
                    if (list == null && resultcallback != null)
                    {
                        resultcallback.Invoke("Failed", _userid, null);
                    }
                    else if (list != null && resultcallback != null)
                    {
                        resultcallback.Invoke("OK", _userid, list);
                    }
                    // A non-empty list ends the loop. A null or empty one schedules another
                    // attempt through NeedNextAutoQuery, which also handles the case where no loop
                    // was armed.
                    if (list == null || list.Count <= 0)
                    {
                        StartCoroutine(NeedNextAutoQuery(resultcallback));
                    }
                    else
                    {
                        _autoQueryTimes = -1;
                    }
                });
            }
            catch (Exception ex)
            {
                // Only exceptions thrown while starting the request land here. Failures in the
                // response arrive as a null list through the callback path above.
                _autoQueryTimes = -1;
                if (resultcallback != null)
                {
                    resultcallback.Invoke(ex.Message, _userid, null);
                }
            }
        }

        /// <summary>
        /// Arms the all-deal retry loop and runs the first query. AlipayPurchaseOK and
        /// CheckPurchases call it with 10, so polling goes on while the server still returns no
        /// unprocessed deal, for about 20 seconds of waits in total.
        /// </summary>
        private void _QueryAllPurchase(System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> resultcallback, int trytimes = 10)
        {
            _autoQueryAllTimes = trytimes;
            QueryAllPurchase(resultcallback);
        }

        /// <summary>
        /// Same retry step as NeedNextAutoQuery, for the all-deal query; the final report passes
        /// two empty lists.
        /// </summary>
        private System.Collections.IEnumerator NeedNextAutoQueryAll(System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> resultcallback)
        {
            _autoQueryAllTimes--;
            if (_autoQueryAllTimes < 0)
            {
                _autoQueryAllTimes = -1;
                if (resultcallback != null)
                {
                    resultcallback.Invoke("OK", _userid, new List<IAPDeal>(), new List<IAPDeal>());
                }
                yield break;
            }
            yield return new WaitForSecondsRealtime(2f);
            QueryAllPurchase(resultcallback);
        }
        /// <summary>
        /// Fetches unprocessed and processed deals together. If either list is null, the callback
        /// gets Failed with nulls; if both are present, it gets OK with both.
        /// </summary>
        public void QueryAllPurchase(System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> resultcallback)
        {
            try
            {
                IAPVerifier.Init(IAPVerify_URL, _userid);
                IAPVerifier.GetAllDeals((unprocessedlist, processedlist) =>
                {
                    if (unprocessedlist == null || processedlist == null)
                    {
                        if (resultcallback != null)
                        {
                            resultcallback.Invoke("Failed", _userid, null, null);
                        }
                    }
                    if (unprocessedlist != null && processedlist != null && resultcallback != null)
                    {
                        resultcallback.Invoke("OK", _userid, unprocessedlist, processedlist);
                    }
                    // Retrying depends only on the unprocessed list. A null or empty list
                    // schedules NeedNextAutoQueryAll even when processed deals came back, and a
                    // non-empty one disarms the loop.
                    if (unprocessedlist == null || unprocessedlist.Count <= 0)
                    {
                        StartCoroutine(NeedNextAutoQueryAll(resultcallback));
                    }
                    else
                    {
                        _autoQueryAllTimes = -1;
                    }

                });
            }
            catch (Exception ex)
            {
                _autoQueryAllTimes = -1;
                if (resultcallback != null)
                {
                    resultcallback.Invoke(ex.Message, _userid, null, null);
                }
            }
        }

        /// <summary>
        /// One-shot query with no retry loop. The details arrive as the server's response text,
        /// passed through unparsed.
        /// </summary>
        public void QueryAllDetails(System.Action<string, string, string/*details*/> resultcallback)
        {
            try
            {
                IAPVerifier.Init(IAPVerify_URL, _userid);
                IAPVerifier.GetAllDetails((detailresult) =>
                {
                    if (detailresult == null)
                    {
                        if (resultcallback != null)
                        {
                            resultcallback.Invoke("Failed", _userid, null);
                        }
                    }
                    else if (resultcallback != null)
                    {
                        resultcallback.Invoke("OK", _userid, detailresult);
                    }
                });
            }
            catch (Exception ex)
            {
                if (resultcallback != null)
                {
                    resultcallback.Invoke(ex.Message, _userid, null);
                }
            }
        }

        /// <summary>
        /// One-shot subscription query with no retry loop. The fully qualified IAPVerifier name
        /// refers to the same nested class used elsewhere in this file.
        /// </summary>
        public void QueryAllSubscriptions(System.Action<string, string, List<IAPSubscriptionInfo>> resultcallback)
        {
            try
            {
                global::PELTARO.IAPManager.IAPVerifier.Init(IAPVerify_URL, _userid);
                global::PELTARO.IAPManager.IAPVerifier.GetSubscriptionDeals((list)=>
                {
                    if (list == null)
                    {
                        if (resultcallback != null)
                        {
                            resultcallback.Invoke("Failed", _userid, null);
                        }
                    }
                    else if (resultcallback != null)
                    {
                        resultcallback.Invoke("OK", _userid, list);
                    }
                });
            }
            catch (Exception ex)
            {
                if (resultcallback != null)
                {
                    resultcallback.Invoke(ex.Message, _userid, null);
                }
            }
        }

        /// <summary>
        /// Marks deals as handled in three separate steps. First, an asynchronous server request
        /// whose response text, or Failed, goes to resultcallback. Second, a move to ENDPURCHASE in
        /// the log for each id. Third, a ConfirmPurchasedItem_ dispatch carrying the same ids. The
        /// last two steps run at once and do not wait for the server's answer.
        /// </summary>
        public void MakePurchaseProcessed(List<string> transactionids,System.Action<string, string> resultcallback = null)
        {
            IAPVerifier.Init(IAPVerify_URL, _userid);
            IAPVerifier.ProcessDeals(transactionids,(result)=>
            {
                if (resultcallback != null)
                {
                    resultcallback.Invoke(result, _userid);
                }
            });
            foreach (var transid in transactionids)
            {
                IAPLogger.EndPurchase(transid);
            }
            DispatchCall("ConfirmPurchasedItem_", transactionids);
        }

        [System.Diagnostics.Conditional("LOG_CISIAP")]
        private void IAPDebug(string message)
        {
        }

        [System.Diagnostics.Conditional("LOG_CISIAP")]
        public static void Log(object info)
        {
        }

        [System.Diagnostics.Conditional("LOG_CISIAP")]
        private void IAPDebug(Func<string> stringFunc)
        {
            if (stringFunc != null)
            {
            }
        }
        #endregion

        /// <summary>
        /// Returns true as soon as an active SDK info among the current ones is named after one of
        /// four IAPSDKEnum members: OppoIAPSDKInfo, JinLiIAPSDKInfo, WDJIAPSDKInfo or UCIAPSDKInfo.
        /// The comparison uses each enum member's ToString text, so the info's Name must match it
        /// exactly, case included.
        /// </summary>
        public bool IsUsingSDKExit()
        {
            List<IAPSDKInfo> list = base.GetCurrentSDKInfos();
            for (int i = 0; i < list.Count; i++)
            {
                string name = list[i].Name;
                if (list[i] != null && list[i].IsActive &&
                    (name.Equals(IAPSDKEnum.OppoIAPSDKInfo.ToString()) || 
                     name.Equals(IAPSDKEnum.JinLiIAPSDKInfo.ToString()) ||
                     name.Equals(IAPSDKEnum.WDJIAPSDKInfo.ToString()) ||
                     name.Equals(IAPSDKEnum.UCIAPSDKInfo.ToString())))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs every frame. It refreshes _userid from the header so a later change there is picked
        /// up, then lets IAPLogger save and upload on its own timers, which add up Time.deltaTime.
        /// </summary>
        void Update()
        {
            _userid = ServiceHelper.GetHeaderInfo().userid;
            IAPLogger.SaveIAPLoggerToLocalPersistant();
            IAPLogger.SendIAPLoggerToServer();
        }

        /// <summary>
        /// Reports each old client id to the server once and remembers reported ids as a JSON set
        /// in ReinstallPersistent storage. For an id already in the set, no request is made and the
        /// callback is not invoked. Any other status than 200 reports Failed: followed by the
        /// request's result.
        /// </summary>
        public void UpdateClientID(string oldid, System.Action<string> callback)
        {
            try
            {
                string value = global::PELTARO.ReinstallPersistent.GetValue("PELTARO.UpdateClientID.HashTable");
                HashSet<string> oldidset = null;
                if (String.IsNullOrEmpty(value))
                {
                    oldidset = new HashSet<string>();
                }
                else
                {
                    // The stored set is read again on each call, so ids reported in earlier
                    // sessions are still skipped.
                    oldidset = JsonConvert.DeserializeObject<HashSet<string>>(value);
                }
                if (!oldidset.Contains(oldid))
                {
                    string url = IAPVerify_URL + "/clientid/update/" + oldid;
                    PELTAROHttpRequest.MakePELTARORequest("UpdateClientID", "GET", url, string.Empty, null, 30f
                       , (result, response) =>
                       {
                           Debug.Log("UpdateClientID response status:" + response.status);
                           Debug.Log("UpdateClientID response result:" + response.Text);
                           if (response.status == 200)
                           {
                               if (!oldidset.Contains(oldid))
                               {
                                   oldidset.Add(oldid);
                               }
                               // The id is added and the set saved only on HTTP 200, so after a
                               // failed request the same id is tried again on the next call.
                               global::PELTARO.ReinstallPersistent.SetKeyValue("PELTARO.UpdateClientID.HashTable", JsonConvert.SerializeObject(oldidset));
                               if (callback != null)
                               {
                                   callback.Invoke("OK");
                               }
                           }
                           else
                           {
                               if (callback != null)
                               {
                                   callback.Invoke("Failed:" + result);
                               }
                           }
                       });
                }
            }
            catch (Exception ex)
            {
                if (callback != null)
                {
                    callback.Invoke("Failed:" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Lifecycle of one logged purchase. STARTPURCHASE is set when PurchaseItem begins, then
        /// TRANSACTIONCOMPLETE or TRANSACTIONFAILED from the SDK result. CONFIRMUNPROCESSED follows
        /// when the server lists the deal as unprocessed, and ENDPURCHASE after
        /// MakePurchaseProcessed. Json.NET writes the state field as these numbers by default.
        /// </summary>
        public enum IAPSTATE
        {
            STARTPURCHASE = 0,
            TRANSACTIONCOMPLETE = 1,
            TRANSACTIONFAILED = 2,
            CONFIRMUNPROCESSED = 3,
            ENDPURCHASE = 4
        }
        /// <summary>
        /// Serializable record of one purchase attempt. orderid is a fresh GUID per attempt, so
        /// every upload of this record carries the same orderid. transactionid stays empty until
        /// TransactionComplete or ConfirmUnprocessed fills it in.
        /// </summary>
        public class IAPLoggerData
        { 
            public string orderid = string.Empty;
            public string userid = string.Empty;
            public string sku = string.Empty;
            public string transactionid = string.Empty;
            public IAPSTATE state;

            public IAPLoggerData(string _userid,string _sku)
            {
                orderid = System.Guid.NewGuid().ToString();
                state = IAPSTATE.STARTPURCHASE;
                userid = _userid;
                sku = _sku;
            }
        }
        /// <summary>
        /// Wraps a record with needsend, which is set whenever the record changes and cleared only
        /// after an upload gets HTTP 200. The save step keeps every record that is still marked,
        /// and the 10-second resend pass retries it.
        /// </summary>
        public class IAPLoggerCache
        {
            public IAPLoggerData data;
            public bool needsend = true;
            public IAPLoggerCache(string userid,string sku)
            {
                data = new IAPLoggerData(userid,sku);
                needsend = true;
            }
        }
        /// <summary>
        /// Static purchase log. It keeps a list of records in memory, saves it in
        /// ReinstallPersistent storage under the key IAPLoggerCache, and uploads records to
        /// IAPVerify_URL plus /IAPLogRequest. Every method returns null, or does nothing, while
        /// isEnable is false.
        /// </summary>
        public class IAPLogger
        {
            /// <summary>
            /// Seconds of frame time added up since the last upload pass and the last save; each is
            /// reset to 0 when its threshold is reached.
            /// </summary>
            private static float sendinterval = 0;
            private static float saveinterval = 0;
            private static bool isEnable = false;
            /// <summary>
            /// Records in creation order. Lookups take the first match, so with two pending
            /// purchases of the same sku, the earlier one changes first.
            /// </summary>
            private static List<IAPLoggerCache> _cache = new List<IAPLoggerCache>();

            /// <summary>
            /// Creates a STARTPURCHASE record, uploads it right away, then appends it. The returned
            /// object is the live list entry, so later changes made through the other methods show
            /// up in it.
            /// </summary>
            public static IAPLoggerCache StartPurchase(string userid, string sku)
            {
                if (isEnable == false)
                {
                    return null;
                }
                var log = new IAPLoggerCache(userid, sku);
                log.needsend = true;
                _SendLoggerToServer(log);
                _cache.Add(log);
                return log;
            }

            /// <summary>
            /// use sku or transactionid to locate transaction
            /// </summary>
            public static IAPLoggerCache TransactionComplete(string sku = null,string transactionid = null)
            {
                if (isEnable == false)
                {
                    return null;
                }
                // With neither sku nor id, the first STARTPURCHASE record of any sku is completed.
                // With a sku, the first STARTPURCHASE record of that sku is completed and takes
                // the transaction id if one was given. With only a transaction id, neither branch
                // applies and null is returned.
                if (string.IsNullOrEmpty(sku) && string.IsNullOrEmpty(transactionid))
                {
                    for (int i = 0; i < _cache.Count; i++)
                    {
                        if (_cache[i].data.state == IAPSTATE.STARTPURCHASE)
                        {
                            _cache[i].data.state = IAPSTATE.TRANSACTIONCOMPLETE;
                            _cache[i].needsend = true;
                            _SendLoggerToServer(_cache[i]);
                            return _cache[i];
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(sku))
                {
                    for (int i = 0; i < _cache.Count; i++)
                    {
                        if (_cache[i].data.sku == sku && _cache[i].data.state == IAPSTATE.STARTPURCHASE)
                        {
                            if (!string.IsNullOrEmpty(transactionid))
                            {
                                _cache[i].data.transactionid = transactionid;
                            }
                            _cache[i].data.state = IAPSTATE.TRANSACTIONCOMPLETE;
                            _cache[i].needsend = true;
                            _SendLoggerToServer(_cache[i]);
                            return _cache[i];
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// use sku to andd the state to transaction failed
            /// </summary>
            public static IAPLoggerCache TransactionFailed(string sku = null)
            {
                if (isEnable == false)
                {
                    return null;
                }
                // An empty sku fails the first STARTPURCHASE record of any sku; otherwise the
                // first one with that sku. Completed records are not touched, and a failed record
                // is later skipped by both ConfirmUnprocessed and EndPurchase.
                if (string.IsNullOrEmpty(sku))
                {
                    for (int i = 0; i < _cache.Count; i++)
                    {
                        if (_cache[i].data.state == IAPSTATE.STARTPURCHASE)
                        {
                            _cache[i].data.state = IAPSTATE.TRANSACTIONFAILED;
                            _cache[i].needsend = true;
                            _SendLoggerToServer(_cache[i]);
                            return _cache[i];
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < _cache.Count; i++)
                    {
                        if (_cache[i].data.sku == sku && _cache[i].data.state == IAPSTATE.STARTPURCHASE)
                        {
                            _cache[i].data.state = IAPSTATE.TRANSACTIONFAILED;
                            _cache[i].needsend = true;
                            _SendLoggerToServer(_cache[i]);
                            return _cache[i];
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// Called for each deal the server reports as unprocessed, and needs both arguments
            /// non-empty. It only considers records of that sku that are neither ended nor failed.
            /// A record already holding the same transaction id is updated at once; otherwise the
            /// last such record with an empty id takes the id over.
            /// </summary>
            public static IAPLoggerCache ConfirmUnprocessed(string sku, string transactionid)
            {
                if (isEnable == false)
                {
                    return null;
                }
                if (!string.IsNullOrEmpty(sku) && !string.IsNullOrEmpty(transactionid))
                {
                    IAPLoggerCache needComfirmCache = null;
                    for (int i = 0; i < _cache.Count; i++)
                    {
                        if (_cache[i].data.sku == sku 
                            && _cache[i].data.state != IAPSTATE.ENDPURCHASE
                            && _cache[i].data.state != IAPSTATE.TRANSACTIONFAILED)
                        {
                            // This is overwritten on each match, so the last candidate wins.
                            // Example: records A and B of sku gem, both without an id, and an
                            // incoming id t1 leave B with t1 in CONFIRMUNPROCESSED. A second call
                            // with t1 then matches B directly through the check below.
                            if (string.IsNullOrEmpty(_cache[i].data.transactionid))
                            {
                                needComfirmCache = _cache[i];
                            }
                            if (_cache[i].data.transactionid == transactionid)
                            {
                                _cache[i].data.state = IAPSTATE.CONFIRMUNPROCESSED;
                                _cache[i].needsend = true;
                                _SendLoggerToServer(_cache[i]);
                                return _cache[i];
                            }
                        }
                    }
                    if (needComfirmCache != null)
                    {
                        needComfirmCache.data.transactionid = transactionid;
                        needComfirmCache.data.state = IAPSTATE.CONFIRMUNPROCESSED;
                        needComfirmCache.needsend = true;
                        _SendLoggerToServer(needComfirmCache);
                        return needComfirmCache;
                    }
                }
                return null;
            }
            

            /// <summary>
            /// Ends the first record with this transaction id that has not failed. A record whose
            /// id was never filled in cannot match, and an empty id returns null.
            /// </summary>
            public static IAPLoggerCache EndPurchase(string transactionid)
            {
                if (isEnable == false)
                {
                    return null;
                }
                if (!string.IsNullOrEmpty(transactionid))
                {
                    for (int i = 0; i < _cache.Count; i++)
                    {
                        if (_cache[i].data.transactionid == transactionid && _cache[i].data.state != IAPSTATE.TRANSACTIONFAILED)
                        {
                            _cache[i].data.state = IAPSTATE.ENDPURCHASE;
                            _cache[i].needsend = true;
                            _SendLoggerToServer(_cache[i]);
                            return _cache[i];
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// Posts one record if it still needs sending. A null record or one already
            /// acknowledged is skipped, which lets the resend pass call this for every entry.
            /// </summary>
            private static void _SendLoggerToServer(IAPLoggerCache cache)
            {
                if (isEnable == false)
                {
                    return;
                }
                if (cache != null && cache.needsend == true)
                {
                    JObject body = new JObject();
                    body["clientid"] = cache.data.userid;
                    body["logid"] = System.Guid.NewGuid().ToString();
                    // The record goes in as a JSON string inside the body, beside clientid,
                    // orderid and a logid that is new on each attempt. Retries of the same state
                    // therefore share an orderid but not a logid.
                    body["purchasedata"] = JsonConvert.SerializeObject(cache.data);
                    body["orderid"] = cache.data.orderid;

                    // The URL is read through IAPManager.instance at send time, so it follows the
                    // same region switch as the verifier calls.
                    PELTAROHttpRequest.MakePELTARORequest("IAPSendLoggerToServer", "POST", IAPManager.instance.IAPVerify_URL + "/IAPLogRequest",
                        body.ToString(), null, 30f, (result, response) =>
                        {
                            // Only a response with status 200 clears needsend. A null response or
                            // another status leaves the flag set for the next resend pass.
                            if (response != null && response.status == 200)
                            {
                                cache.needsend = false;
                            }
                        });
                }
            }

            /// <summary>
            /// Called every frame from Update. It adds the frame time and walks the whole list only
            /// once 10 seconds have gathered. Example: at 60 frames per second, about every 600th
            /// call sends.
            /// </summary>
            public static void SendIAPLoggerToServer()
            {
                if (isEnable == false)
                {
                    return;
                }
                sendinterval += Time.deltaTime;
                if (sendinterval < 10.0f)
                {
                    return;
                }
                sendinterval = 0;
                foreach (var log in _cache)
                {
                    _SendLoggerToServer(log);
                }

            }

            /// <summary>
            /// Once 30 seconds of frame time have gathered, it drops records that are both
            /// ENDPURCHASE and acknowledged, then writes the whole list as JSON.
            /// </summary>
            public static void SaveIAPLoggerToLocalPersistant()
            {
                if (isEnable == false)
                {
                    return;
                }
                saveinterval += Time.deltaTime;
                if (saveinterval < 30.0f)
                {
                    return;
                }
                saveinterval = 0;
                // Walks backward so RemoveAt never shifts an unvisited entry into an index the
                // loop has already passed.
                for (int i = _cache.Count - 1; i >= 0; i--)
                {
                    if (_cache[i].data.state == IAPSTATE.ENDPURCHASE && _cache[i].needsend == false)
                    {
                        _cache.RemoveAt(i);
                    }
                }
                string strcache = JsonConvert.SerializeObject(_cache);
                global::PELTARO.ReinstallPersistent.SetKeyValue("IAPLoggerCache", strcache);
            }

            /// <summary>
            /// Replaces the in-memory list with the stored one when a stored value exists. Records
            /// already in memory are replaced, not merged.
            /// </summary>
            public static void LoadIAPLoggerFromLocalPersistant()
            {
                if (isEnable == false)
                {
                    return;
                }
                string strcache = global::PELTARO.ReinstallPersistent.GetValue("IAPLoggerCache");
                if (!string.IsNullOrEmpty(strcache))
                {
                    _cache = JsonConvert.DeserializeObject<List<IAPLoggerCache>>(strcache);
                }
            }
        }

        /// <summary>
        /// Static client for the verification server. _url and _clientid are shared by every
        /// request and set through Init. Each request first checks that both are non-empty; if not,
        /// it calls back at once with null or Failed and makes no request. Otherwise it posts a
        /// JSON body holding clientid, with a 30-second timeout.
        /// </summary>
        public class IAPVerifier
        {
            private static string _url = "https://iap.store-backend.example";
            private static string _clientid = string.Empty;

            /// <summary>
            /// Shape of the IAP_QueryAll response: an object with an unprocessed array and a
            /// processed array of deals.
            /// </summary>
            private class QueryAllResult
            {
                public List<IAPDeal> unprocessed;
                public List<IAPDeal> processed;
            }

            /// <summary>
            /// Empty arguments keep the earlier values, so a call with an empty user id reuses
            /// whichever client id was set last.
            /// </summary>
            public static void Init(string url, string id = null)
            {
                if (!String.IsNullOrEmpty(url))
                {
                    _url = url;
                }
                if (!String.IsNullOrEmpty(id))
                {
                    _clientid = id;
                }
            }

            /// <summary>
            /// Posts to /IAP_Query and parses the response as a list of deals. Before the callback,
            /// each deal goes to the log as an unprocessed confirmation. Any exception here,
            /// including one from a missing response on reading Text, turns into callback(null),
            /// which the callers report as Failed.
            /// </summary>
            public static void GetUnprocessedDeals(System.Action<List<IAPDeal>> callback)
            {
                if (string.IsNullOrEmpty(_url)
                    || string.IsNullOrEmpty(_clientid))
                {
                    if (callback != null)
                    {
                        callback.Invoke(null);
                    }
                    return;
                }
                string reqstring = string.Empty;
                JObject reqbody = new JObject();
                reqbody["clientid"] = _clientid;
                PELTAROHttpRequest.MakePELTARORequest("GetUnprocessedDeals", "POST", _url + "/IAP_Query" + reqstring, reqbody.ToString(), null, 30f
                    , (result, response) =>
                {
                    try
                    {
                        List<IAPDeal> list = JsonConvert.DeserializeObject<List<IAPDeal>>(response.Text);
                        foreach (var deal in list)
                        {
                            // PayItem is cut at the first '*' to get the sku that the log matches
                            // on. For example, a PayItem of gem*3 gives gem, and one without '*'
                            // is used whole.
                            IAPManager.IAPLogger.ConfirmUnprocessed(deal.PayItem.Split(new char[] { '*' })[0], deal.TransactionID);
                        }
                        if (callback != null)
                        {
                            callback.Invoke(list);
                        }
                    }
                    catch (Exception)
                    {
                        if (callback != null)
                        {
                            callback.Invoke(null);
                        }
                    }
                });
            }

            /// <summary>
            /// Posts to /IAP_QueryAll and expects a QueryAllResult; only the unprocessed deals
            /// update the log. If the unprocessed array is missing, the loop throws and the result
            /// is reported as null, null.
            /// </summary>
            public static void GetAllDeals(System.Action<List<IAPDeal>, List<IAPDeal>> callback)
            {
                if (string.IsNullOrEmpty(_url)
                    || string.IsNullOrEmpty(_clientid))
                {
                    if (callback != null)
                    {
                        callback.Invoke(null, null);
                    }
                    return;
                }
                string reqstring = string.Empty;
                JObject reqbody = new JObject();
                reqbody["clientid"] = _clientid;
                PELTAROHttpRequest.MakePELTARORequest("GetAllDeals", "POST",
                    _url + "/IAP_QueryAll" + reqstring, reqbody.ToString(), null, 30f
                    , (result, response) =>
                {
                    try
                    {
                        QueryAllResult r = JsonConvert.DeserializeObject<QueryAllResult>(response.Text);
                        foreach (var deal in r.unprocessed)
                        {
                            IAPManager.IAPLogger.ConfirmUnprocessed(deal.PayItem.Split(new char[] { '*' })[0], deal.TransactionID);
                        }
                        if (callback != null)
                        {
                            callback.Invoke(r.unprocessed, r.processed);
                        }
                    }
                    catch (Exception)
                    {
                        if (callback != null)
                        {
                            callback.Invoke(null, null);
                        }
                    }
                });
            }

            /// <summary>
            /// Passes the /IAP_QueryAllDetails response text back unparsed. A missing response
            /// throws on Text and produces null.
            /// </summary>
            public static void GetAllDetails(System.Action<string> callback)
            {
                if (string.IsNullOrEmpty(_url)
                    || string.IsNullOrEmpty(_clientid))
                {
                    if (callback != null)
                    {
                        callback.Invoke(null);
                    }
                    return;
                }
                string reqstring = string.Empty;
                JObject reqbody = new JObject();
                reqbody["clientid"] = _clientid;
                PELTAROHttpRequest.MakePELTARORequest("GetAllDetails", "POST",
                    _url + "/IAP_QueryAllDetails" + reqstring, reqbody.ToString(), null, 30f
                    , (result, response) =>
                {
                    try
                    {
                        if (callback != null)
                        {
                            callback.Invoke(response.Text);
                        }
                    }
                    catch (Exception)
                    {
                        if (callback != null)
                        {
                            callback.Invoke(null);
                        }
                    }
                });
            }

            /// <summary>
            /// Posts to /IAP_QuerySubscription and deserializes a list of IAPSubscriptionInfo. A
            /// parse failure, or a missing response, reports null.
            /// </summary>
            public static void GetSubscriptionDeals(System.Action<List<IAPSubscriptionInfo>> callback)
            {
                if (string.IsNullOrEmpty(_url)
                    || string.IsNullOrEmpty(_clientid))
                {
                    if (callback != null)
                    {
                        callback.Invoke(null);
                    }
                    return;
                }
                string reqstring = string.Empty;
                JObject reqbody = new JObject();
                reqbody["clientid"] = _clientid;
                PELTAROHttpRequest.MakePELTARORequest("GetSubscriptionDeals", "POST", _url + "/IAP_QuerySubscription" + reqstring, reqbody.ToString(), null, 30f
                    , (result, response) =>
                    {
                        try
                        {
                            var list = JsonConvert.DeserializeObject<List<IAPSubscriptionInfo>>(response.Text);
                            if (callback != null)
                            {
                                callback.Invoke(list);
                            }
                        }
                        catch (Exception)
                        {
                            if (callback != null)
                            {
                                callback.Invoke(null);
                            }
                        }
                    });
            }

            /// <summary>
            /// Posts the transaction ids as the trans array to /IAP_Processed and passes the
            /// response text back as is. The HTTP status is not examined, so the caller receives
            /// whatever body came back.
            /// </summary>
            public static void ProcessDeals(List<string> transids, System.Action<string> callback)
            {
                if (string.IsNullOrEmpty(_url)
                    || string.IsNullOrEmpty(_clientid))
                {
                    if (callback != null)
                    {
                        callback.Invoke("Failed");
                    }
                    return;
                }
                string reqstring = string.Empty;
                JObject reqbody = new JObject();

                reqbody["clientid"] = _clientid;
                reqbody["trans"] = JToken.FromObject(transids);
                PELTAROHttpRequest.MakePELTARORequest("ProcessDeals", "POST", _url + "/IAP_Processed" + reqstring, reqbody.ToString(), null, 30f
                    , (result, response) =>
                {
                    try
                    {
                        if (callback != null)
                        {
                            callback.Invoke(response.Text);
                        }
                    }
                    catch (Exception)
                    {
                        if (callback != null)
                        {
                            callback.Invoke("Failed");
                        }
                    }
                });
            }
        }

        #region Alipay
        /// <summary>
        /// Callbacks and product of the current Alipay purchase, stored by
        /// PurchaseItem_AlipayIAPSDKInfo for the SDK events that arrive later. A new purchase
        /// overwrites them, so only the most recent one is tracked.
        /// </summary>
        private System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> _alipayiapcallback;
        private System.Action<string, string, IAPProductInfo> _alipaytransactioncallback;
        private IAPProductInfo _alipayinfo;

        /// <summary>
        /// Handler for the SDK's validate event. It marks the sku's pending log record complete and
        /// reports OK with the product to the transaction callback. It then polls all deals with 10
        /// retries so the result callback receives the deal lists from the server.
        /// </summary>
        private void AlipayPurchaseOK()
        {
            if (_alipayinfo != null)
            {
                IAPLogger.TransactionComplete(_alipayinfo.sku);
            }
            if (_alipaytransactioncallback != null)
            {
                _alipaytransactioncallback.Invoke("OK", _userid, _alipayinfo);
            }
            _QueryAllPurchase(_alipayiapcallback, 10);
        }

        /// <summary>
        /// Handler for the SDK's cancel event. It marks the sku's pending log record failed and
        /// reports Failed to both callbacks, with null lists for the result callback.
        /// </summary>
        private void AlipayPurchaseFailed()
        {
            if (_alipayinfo != null)
            {
                IAPLogger.TransactionFailed(_alipayinfo.sku);
            }
            if (_alipaytransactioncallback != null)
            {
                _alipaytransactioncallback.Invoke("Failed", _userid, _alipayinfo);
            }
            if (_alipayiapcallback != null)
            {
                _alipayiapcallback.Invoke("Failed", _userid, null, null);
            }
        }

        /// <summary>
        /// SDK init step. Unless AlipaySDKMgr is already initialized, it fails with an Error entry
        /// in the hashtable. Otherwise it attaches the OK and Failed handlers to the SDK's static
        /// events and reports Ok.
        /// </summary>
        void Init_AlipayIAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
            if (!AlipaySDKMgr.instance.isInited)
            {
                if (callback != null)
                {
                    Hashtable error = new Hashtable();
                    error.Add("Error", "AlipaySDK is not initialized yet!");
                    callback(GetSDKInfo(IAPSDKEnum.AlipayIAPSDKInfo), ResultEnum.Failed, error);
                }
                return;
            }
            AlipaySDKMgr.validateCurrTransactionEvent += AlipayPurchaseOK;
            AlipaySDKMgr.cancelCurrTransactionEvent += AlipayPurchaseFailed;
            AlipayIAPSDKInfo info = (AlipayIAPSDKInfo)GetSDKInfo(IAPSDKEnum.AlipayIAPSDKInfo);
            if (callback != null)
            {
                callback(GetSDKInfo(IAPSDKEnum.AlipayIAPSDKInfo), ResultEnum.Ok, null);
            }
        }

        /// <summary>
        /// Stores the callbacks before anything else so the event handlers can reach them.
        /// </summary>
        void PurchaseItem_AlipayIAPSDKInfo(string item_sku, string additional_info, System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
            _alipayiapcallback = resultcallback;
            _alipaytransactioncallback = transactioncallback;
            // A SKU missing from the product table fails both callbacks at once, and no order is
            // requested.
            if (!_products.ContainsKey(item_sku))
            {
                if (transactioncallback != null)
                {
                    transactioncallback.Invoke("Failed", _userid, null);
                }
                if (resultcallback != null)
                {
                    resultcallback.Invoke("Failed", _userid, null, null);
                }
                return;
            }
            _alipayinfo = _products[item_sku];

            // The product's price, name and description come from the table, and the order is made
            // for the current _userid.
            RequestOrderInfo(_products[item_sku].price.ToString(), _products[item_sku].name, _products[item_sku].description, item_sku, _userid);
        }

       

        /// <summary>
        /// Requests an order string from the verification server and hands it to the payment SDK.
        /// The SDK's later events then drive AlipayPurchaseOK or AlipayPurchaseFailed. Errors while
        /// reading or parsing the reply are only logged, so neither stored callback fires from
        /// here.
        /// </summary>
        public void RequestOrderInfo(string price, string productName, string desc, string sku, string userID, int num = 1)
        {
            AlipayIAPSDKInfo Alipaysdk = IAPManager.instance.GetSDKInfo(IAPSDKEnum.AlipayIAPSDKInfo) as global::PELTARO.AlipayIAPSDKInfo;
            var header = global::PELTARO.ServiceHelper.GetHeaderInfo();
            // Adds a slash only when one is missing, so a base with or without a trailing slash
            // gives the same path. The header's apiid and apisig are then appended after
            // alipay/order/.
            string url = IAPManager.instance.IAPVerify_URL.EndsWith("/") ? IAPManager.instance.IAPVerify_URL : IAPManager.instance.IAPVerify_URL + "/";
            url += "alipay/order/" + header.apiid + "/" + header.apisig;


            JObject payinfo = new JObject();
            payinfo["price"] = price;
            payinfo["sku"] = sku;
            payinfo["clientid"] = userID;
            payinfo["quantity"] = num;
            // Quantity defaults to 1 through num, and isproduction is always true.
            payinfo["isproduction"] = true;
            payinfo["subject"] = productName;
            payinfo["description"] = desc;

            PELTAROHttpRequest.MakePELTARORequest("AlipayRequestOrderInfo", "POST", url, payinfo.ToString(), null, 30f
                         , (result, response) =>
                         {
                             try
                             {
                                 string text = response.Text;
                                 string subtext = response.Text;
                                 // Logs the body in 500-character pieces. For example, 1200
                                 // characters give two 500-character lines inside the loop and a
                                 // 200-character line after it.
                                 while (subtext.Length > 500)
                                 {
                                     Debug.Log("request result :" + subtext.Substring(0, 500));
                                     subtext = subtext.Substring(500);
                                 }
                                 Debug.Log("request result :" + subtext);
                                 JObject jobj = JsonConvert.DeserializeObject<JObject>(text);
                                 // The server's result string is passed through unchanged as the
                                 // SDK's purchase argument.
                                 global::AlipaySDKMgr.instance.BuyAlipayItem(jobj.Value<string>("result"));
                             }
                             catch (Exception ex)
                             {
                                 Debug.Log("Request OrderStr error:" + ex.Message);
                             }
                         });

        }


        #endregion

        #region Bilibili SDKInfo
        private System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> _bilibiliiapcallback;
        private System.Action<string, string, IAPProductInfo> _bilibilitransactioncallback;
        private IAPProductInfo _bilibiliinfo;

        private void BilibiliPurchaseOK()
        {
        }

        private void BilibiliPurchaseFailed()
        {
        }

        void Init_BilibiliIAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void PurchaseItem_BilibiliIAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
        }

        void UnInit_BilibiliIAPSDKInfo()
        {
        }
        #endregion

        #region Dangle SDKInfo
        private System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> _dangleiapcallback;
        private System.Action<string, string, IAPProductInfo> _dangletransactioncallback;
        private IAPProductInfo _dangleinfo;

        private void DangLePurchaseOK()
        {
        }

        private void DangLePurchaseFailed()
        {
        }

        void Init_DangLeIAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void PurchaseItem_DangLeIAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
        }
        #endregion

        #region Dummy SDKInfo
        void Init_DummyIAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void PurchaseItem_DummyIAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
        }
        #endregion

        #region HuaWei SDKInfo
        private System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> _huaweiiapcallback;
        private System.Action<string, string, IAPProductInfo> _huaweitransactioncallback;
        private IAPProductInfo _huaweiinfo;

        private void HuaWeiPurchaseOK()
        {
        }
        private void HuaWeiPurchaseFailed()
        {
        }

        void Init_HuaWeiIAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void PurchaseItem_HuaWeiIAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
        }
        #endregion

        #region JinLi SDKInfo
        private System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> _jinliiapcallback;
        private System.Action<string, string, IAPProductInfo> _jinlitransactioncallback;
        private IAPProductInfo _jinliinfo;
        private void JinLiPurchaseOK() { }


        private void JinLiPurchaseFailed() { }


        void Init_JinLiIAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void PurchaseItem_JinLiIAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
        }

        /// <summary>
        /// Reduces the SHA-256 hash of the UTF-8 text to a 16-character code. Each of the first 16
        /// hash bytes is taken modulo the 36-character alphabet of digits and capital letters.
        /// Example: a byte of 200 gives 200 % 36 = 20, the character K. The same text always gives
        /// the same code, and the last 16 hash bytes are not used.
        /// </summary>
        public static string HashString(String text)
        {
            var vBytes = Encoding.UTF8.GetBytes(text);
            var vSHA256 = new SHA256Managed();
            var vHashBytes = vSHA256.ComputeHash(vBytes);
            char[] vStr = new char[16];
            for (int i = 0; i < vStr.Length; i++)
            {
                vStr[i] = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ"[vHashBytes[i] % "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length];
            }
            return new string(vStr);
        }

        void UnInit_JinLiIAPSDKInfo()
        {
        }
        #endregion

        #region M4399 SDKInfo
        private System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> _m4399iapcallback;
        private System.Action<string, string, IAPProductInfo> _m4399transactioncallback;
        private IAPProductInfo _m4399info;
        private void M4399PurchaseOK()
        {
        }
        private void M4399PurchaseFailed()
        {
        }

        void Init_M4399IAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void PurchaseItem_M4399IAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
        }

        void UnInit_M4399IAPSDKInfo()
        {
        }
        #endregion

        #region MeiZu SDKInfo
        private System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> _meizuiapcallback;
        private System.Action<string, string, IAPProductInfo> _meizutransactioncallback;
        private IAPProductInfo _meizuinfo;
        private int delayTime;
        private void MeiZuPurchaseOK()
        {
        }
        /// <summary>
        /// Same success sequence as AlipayPurchaseOK, using the _meizu fields. It marks the sku's
        /// pending record complete, reports OK with the product to the transaction callback, then
        /// polls all deals with 10 retries.
        /// </summary>
        private void CheckPurchases()
        {
            if (_meizuinfo != null)
            {
                // Skipped when no product is stored, so the log is left alone but the callbacks
                // and polling still run.
                IAPLogger.TransactionComplete(_meizuinfo.sku);
            }
            if (_meizutransactioncallback != null)
            {
                _meizutransactioncallback.Invoke("OK", _userid, _meizuinfo);
            }
            _QueryAllPurchase(_meizuiapcallback, 10);
        }

        private void MeiZuPurchaseFailed()
        {
        }

        void Init_MeiZuIAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void PurchaseItem_MeiZuIAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
        }
        #endregion

        #region Midas SDKInfo
        private System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> _midasiapcallback;
        private System.Action<string, string, IAPProductInfo> _midastransactioncallback;
        private IAPProductInfo _midasinfo;

        private void MidasPurchaseOK()
        {
        }
        private void MidasPurchaseFailed()
        {
        }
        void Init_MidasIAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void PurchaseItem_MidasIAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
        }

        #endregion

        #region Oppo SDKInfo
        private System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> _oppoiapcallback;
        private System.Action<string, string, IAPProductInfo> _oppotransactioncallback;
        private IAPProductInfo _oppoinfo;

        private void OppoPurchaseOK()
        {
        }

        private void OppoPurchaseFailed()
        {
        }

        void Init_OppoIAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void PurchaseItem_OppoIAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
        }

        void UnInit_OppoIAPSDKInfo()
        {
        }
        #endregion

        #region OppoOL SDKInfo
        private System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> _oppooliapcallback;
        private System.Action<string, string, IAPProductInfo> _oppooltransactioncallback;
        private IAPProductInfo _oppoolinfo;

        private void OppoOLPurchaseOK()
        {
        }

        private void OppoOLPurchaseFailed()
        {
        }

        void Init_OppoOLIAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void PurchaseItem_OppoOLIAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
        }

        void UnInit_OppoOLIAPSDKInfo()
        {
        }
        #endregion

        #region TaptapDLC SDKInfo
        private System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> _taptapiapcallback;
        private System.Action<string, string, IAPProductInfo> _taptaptransactioncallback;
        private IAPProductInfo _taptapinfo;

        private void TaptapDLCPurchaseOK(string message)
        {
        }

        private void TaptapDLCPurchaseFailed(string message)
        {
        }

        void Init_TaptapDLCIAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void PurchaseItem_TaptapDLCIAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
        }

        void RestorePurchase_TaptapDLCIAPSDKInfo(System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, string sku)
        {
        }
        #endregion

        #region UC SDKInfo
        private System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> _uciapcallback;
        private System.Action<string, string, IAPProductInfo> _uctransactioncallback;
        private IAPProductInfo _ucinfo;

        private void UCPurchaseOK()
        {
        }

        private void UCPurchaseFailed()
        {
        }

        void Init_UCIAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void PurchaseItem_UCIAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
        }

        void UnInit_UCIAPSDKInfo()
        {
        }
        #endregion

        #region UCOL SDKInfo
        private System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> _ucoliapcallback;
        private System.Action<string, string, IAPProductInfo> _ucoltransactioncallback;
        private IAPProductInfo _ucolinfo;

        private void UCOLPurchaseOK()
        {
        }

        private void UCOLPurchaseFailed()
        {
        }

        void Init_UCOLIAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void PurchaseItem_UCOLIAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
        }

        void UnInit_UCOLIAPSDKInfo()
        {
        }
        #endregion

        #region Unity2017 SDKInfo
        void Init_Unity2017IAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void RestorePurchase_Unity2017IAPSDKInfo(System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, string sku)
        {
        }

        void PurchaseItem_Unity2017IAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
        }
        void ConfirmPurchasedItem_Unity2017IAPSDKInfo(List<string> transactionids)
        {
        }
        #endregion

        #region Unity SDKInfo
        void Init_UnityIAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void RestorePurchase_UnityIAPSDKInfo(System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, string sku)
        {
        }

        void PurchaseItem_UnityIAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
        }
        void ConfirmPurchasedItem_UnityIAPSDKInfo(List<string> transactionids)
        {
        }
        #endregion

        #region Vivo SDKInfo
        private System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> _vivoiapcallback;
        private System.Action<string, string, IAPProductInfo> _vivotransactioncallback;
        private IAPProductInfo _vivoinfo;

        private void VivoPurchaseOK()
        {
        }

        private void VivoPurchaseFailed()
        {
        }

        void Init_VivoIAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void PurchaseItem_VivoIAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
        }
        #endregion

        #region WDJ SDKInfo
        private System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/> _wdjiapcallback;
        private System.Action<string, string, IAPProductInfo> _wdjtransactioncallback;
        private IAPProductInfo _wdjinfo;

        private void WDJPurchaseOK()
        {
        }

        private void WDJPurchaseFailed()
        {
        }

        void Init_WDJIAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void PurchaseItem_WDJIAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
        }

        void UnInit_WDJIAPSDKInfo()
        {
        }
        #endregion

        #region XiaoMi SDKInfo
        private System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> _xiaomiiapcallback;
        private System.Action<string, string, IAPProductInfo> _xiaomitransactioncallback;
        private IAPProductInfo _xiaomiinfo;

        private void XiaoMiPurchaseOK()
        {
        }

        private void XiaoMiPurchaseFailed()
        {
        }

        void Init_XiaoMiIAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void PurchaseItem_XiaoMiIAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
        }

        void UnInit_XiaoMiIAPSDKInfo()
        {
        }
        #endregion

        #region YSDK SDKInfo
        private System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> _ysdkiapcallback;
        private System.Action<string, string, IAPProductInfo> _ysdktransactioncallback;
        private IAPProductInfo _ysdkinfo;

        private void YSDKPurchaseOK()
        {
        }

        private void YSDKPurchaseFailed()
        {
        }
        void Init_YSDKIAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void PurchaseItem_YSDKIAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
        }
        #endregion

        #region YiJie SDKInfo
        private System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/, List<IAPDeal>/*processed*/> _yijieiapcallback;
        private System.Action<string, string, IAPProductInfo> _yijietransactioncallback;
        private IAPProductInfo _yijieinfo;

        private void YiJiePurchaseOK()
        {
        }

        private void YiJiePurchaseFailed()
        {
        }

        void Init_YiJieIAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void _InitYiJie(System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void PurchaseItem_YiJieIAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>, List<IAPDeal>> resultcallback, System.Action<string, string, IAPProductInfo> transactioncallback)
        {
        }
        #endregion

        #region ZSY SDKInfo
        private System.Action<string, string/*clientid*/, List<IAPDeal>/*unprocessed*/> _zsyiapcallback;
        private System.Action<string, string, IAPProductInfo> _zsytransactioncallback;
        private IAPProductInfo _zsyinfo;

        void ZSYPurchaseOK()
        {
        }

        void ZSYPurchaseFailed()
        {
        }

        void Init_ZSYIAPSDKInfo(Hashtable args, System.Action<IAPSDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        void PurchaseItem_ZSYIAPSDKInfo(string item_sku, string additional_info, System.Action<string, string, List<IAPDeal>> resultcallback)
        {
        }
        #endregion
    }
}
