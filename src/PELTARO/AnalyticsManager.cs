/*
 * Sends analytics calls out to a set of SDK channels and keeps an optional named record of what
 * was logged. Public methods such as LogEvent, LogEventWithData and LogTransaction first add an
 * entry to _AnalyticsList while a name set by StartAnalyticsInfos is active. They then pass an
 * operation prefix, a channel set built by reverseExcept and their arguments to DispatchCall; the
 * private handlers below are named by that prefix plus a channel name such as GoogleGASDKInfo.
 * Init must run once before Update starts forwarding tracking-id changes as LogUserData. A
 * separate job queue is filled by PELTAROSubmmitHandler under _lock and drained by the Loop
 * coroutine, one HTTP request at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System;
using System.Linq;
using DG.Tweening;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

#pragma warning disable 0168 // variable declared but not used.
#pragma warning disable 0219 // variable assigned but not used.
#pragma warning disable 0414 // private field assigned but not used.

namespace PELTARO
{
    [MacroDependency("LOG_CISANALYTICS")]
    public class AnalyticsManager : BaseManager<AnalyticsManager, GASDKInfo, GASDKEnum>
    {
        /// <summary>
        /// Set at the end of Init. It makes later Init calls return at once and lets Update start
        /// reporting user-id changes.
        /// </summary>
        private bool _inited = false;
        /// <summary>
        /// Name of the current recording run. While it is null or empty, _AddAnalyticsInfo records
        /// nothing.
        /// </summary>
        private string _AnalyticsName = null;
        /// <summary>
        /// Entries recorded during the current run, in call order. ReportAnalyticsInfos numbers
        /// them by their index.
        /// </summary>
        private List<AnalyticsLogInfo> _AnalyticsList = new List<AnalyticsLogInfo>();

        /// <summary>
        /// Last tracking id that was sent or seeded by Init. Update compares it with the header
        /// each frame to detect a change.
        /// </summary>
        private string _useridCache = string.Empty;

        /// <summary>
        /// One recorded call. Unused parts keep their defaults: empty strings, 0 and a null
        /// dictionary.
        /// </summary>
        private class AnalyticsLogInfo
        {
            public string category = string.Empty;
            public string action = string.Empty;
            public string label = string.Empty;
            public int value = 0;
            public AMDictionary dic;

            public AnalyticsLogInfo(string c, string a = "", string l = "", int v = 0, AMDictionary d = null)
            {
                category = c;
                action = a;
                label = l;
                value = v;
                dic = d;
            }
        }

        public void StartSession()
        {
            DispatchCall("StartSession_");
        }

        public void EndSession()
        {
            DispatchCall("EndSession_");
        }

        /// <summary>
        /// Turns an exclusion set into an inclusion set over every GASDKEnum value. A null set
        /// yields all values; for example, excluding only GoogleGASDKInfo yields every other
        /// member.
        /// </summary>
        private HashSet<GASDKEnum> reverseExcept(HashSet<GASDKEnum> except_channels)
        {
            HashSet<GASDKEnum> hs = new HashSet<GASDKEnum>();
            // Null is treated as "exclude nothing", so Contains below can be called without a null
            // check.
            if (except_channels == null) except_channels = new HashSet<GASDKEnum>();
            foreach (var ek in Enum.GetValues(typeof(GASDKEnum)))
            {
                if (except_channels.Contains((GASDKEnum)ek)) continue;
                hs.Add((GASDKEnum)ek);
            }
            return hs;
        }

        private const string LOG_MACRO = "LOG_CISANALYTICS";
        /// <summary>
        /// With the Conditional attribute, calls to Log are removed at compile time unless
        /// LOG_CISANALYTICS is defined. Its arguments are not evaluated either.
        /// </summary>
        [Conditional(LOG_MACRO)]
        public static void Log(object info)
        {
        }

        /// <summary>
        /// Calling again with the same name keeps the entries already collected. A different name,
        /// including one given after a report has reset the name, clears the list first.
        /// </summary>
        public void StartAnalyticsInfos(string name)
        {
            if (_AnalyticsName != name)
                _AnalyticsList.Clear();
            _AnalyticsName = name;
        }

        /// <summary>
        /// Sends each recorded entry to Delegater.LogEvent under the run name and builds a numbered
        /// text summary of them. The run name is reset to null, so recording stops until
        /// StartAnalyticsInfos is called again.
        /// </summary>
        public void ReportAnalyticsInfos()
        {
            string name = _AnalyticsName;
            string prefix = "PELTAROAnalyticsLog";
            // The name is reset before the loop, but the list is kept. The next
            // StartAnalyticsInfos call with a non-null name clears it, because the stored name no
            // longer matches.
            _AnalyticsName = null;
            string log = string.Format("{0}_{1}------>Start\n", prefix, name);
            for (int i = 0; i < _AnalyticsList.Count; ++i)
            {
                log += string.Format("PELTAROAnalyticsLog {0}.[{1}]:[{2}]:[{3}]:[{4}]:[{5}]\n", i, _AnalyticsList[i].category, _AnalyticsList[i].action, _AnalyticsList[i].label, _AnalyticsList[i].value.ToString(), _AnalyticsList[i].dic);
                // Category, action and label are joined as "[c]:[a]:[l]"; the extra dictionary is
                // only part of the text summary.
                Delegater.LogEvent(prefix, name, string.Format("[{0}]:[{1}]:[{2}]", _AnalyticsList[i].category, _AnalyticsList[i].action, _AnalyticsList[i].label), _AnalyticsList[i].value);
            }
            log += string.Format("{0}_{1}------>End\n", prefix, name);
        }

        /// <summary>
        /// Stops recording and drops the collected entries without reporting them.
        /// </summary>
        public void ClearAnalyticsInfos()
        {
            _AnalyticsName = null;
            _AnalyticsList.Clear();
        }

        /// <summary>
        /// Records only while a run name is set, so logging outside a run has no effect on the
        /// list.
        /// </summary>
        private void _AddAnalyticsInfo(string c, string a = "", string l = "", int v = 0, AMDictionary d = null)
        {
            if (!string.IsNullOrEmpty(_AnalyticsName))
            {
                _AnalyticsList.Add(new AnalyticsLogInfo(c, a, l, v, d));
            }
        }

        /// <summary>
        /// Records the call, then dispatches to every channel except those in except_channels.
        /// </summary>
        public void LogEvent(string category, HashSet<GASDKEnum> except_channels = null)
        {
            _AddAnalyticsInfo(category);
            DispatchCall("LogEvent_", reverseExcept(except_channels), category);
        }
        /// <summary>
        /// Matches the signature stored in Delegater.AnalyticsDelegate. The list argument is
        /// ignored and no exclusions are passed, so the call goes to all channels.
        /// </summary>
        public void LogEventWithDataForAllPlatform(string category, string action, string label, int value, List<string> l)
        {
            LogEventWithData(category, action, label, value);
        }

        /// <summary>
        /// Same as the method above for calls that carry an extra dictionary, set as
        /// Delegater.AnalyticsExtraDelegate.
        /// </summary>
        public void LogEventWithDataPlusExtraForAllPlatform(string category, string action, string label, int value, AMDictionary extradic, List<string> l)
        {
            LogEventWithDataPlusExtra(category, action, label, value, extradic);
        }

        public void LogEventWithData(string category, string action, string label, int value, HashSet<GASDKEnum> except_channels = null)
        {
            _AddAnalyticsInfo(category, action, label, value);
            DispatchCall("LogEventWithData_", reverseExcept(except_channels), category, action, label, value);
        }

        /// <summary>
        /// Channels without a LogEventWithDataPlusExtra_ handler of their own, such as Google and
        /// Game, forward to their plain LogEventWithData handler and drop the dictionary.
        /// </summary>
        public void LogEventWithDataPlusExtra(string category, string action, string label, int value, AMDictionary extradic, HashSet<GASDKEnum> except_channels = null)
        {
            _AddAnalyticsInfo(category, action, label, value, extradic);
            DispatchCall("LogEventWithDataPlusExtra_", reverseExcept(except_channels), category, action, label, value, extradic);
        }

        public void LogTransaction(string transID, string sku, float price, string currencyCode)
        {
            // The recorded entry stores the price as an int, so the fraction is truncated: 4.99 is
            // recorded as 4. The dispatched call keeps the float.
            _AddAnalyticsInfo("Transaction", sku, currencyCode, (int)price);
            DispatchCall("LogTransaction_", null, transID, sku, price, currencyCode);
        }

        public void LogException(string exceptionDescription, bool isFatal)
        {
            // The fatal flag is recorded as the text "True" or "False" in the action slot, and the
            // description goes in the label slot.
            _AddAnalyticsInfo("Exception", isFatal.ToString(), exceptionDescription);
            DispatchCall("LogException_", null, exceptionDescription, isFatal);
        }

        /// <summary>
        /// Runs its body once per manager. The channel falls back to the header's channelversion
        /// when none is given. The tracking id is stored in _useridCache so that Update does not
        /// resend the same id right after startup.
        /// </summary>
        public void Init(string channelid = "")
        {
            if (_inited) return;
            var args = new Hashtable();
            args["channel"] = string.IsNullOrEmpty(channelid) ? ServiceHelper.GetHeaderInfo().channelversion : channelid;
            args["userid"] = _useridCache = ServiceHelper.GetHeaderInfo().trackingid;
            // Both keys set here, "channel" and "userid", are read by the Google and UMeng Init
            // handlers below.
            Init(args, null);
            Delegater.AnalyticsDelegate = SingletonMonoBehaviourClass<AnalyticsManager>.instance.LogEventWithDataForAllPlatform;
            Delegater.AnalyticsExtraDelegate = SingletonMonoBehaviourClass<AnalyticsManager>.instance.LogEventWithDataPlusExtraForAllPlatform;
            PELTAROHttpRequest.SendMissedLogInfo();
            // The flag is set only after every step has run; if a step throws, the next Init call
            // runs the whole body again.
            _inited = true;
        }

        /// <summary>
        /// sdkname must match a GASDKEnum member name exactly, since Enum.Parse is case-sensitive
        /// here and throws on an unknown name. A channel with no registered info is ignored.
        /// </summary>
        public void SetActive(string sdkname, bool active)
        {
            var channel = (GASDKEnum)Enum.Parse(typeof(GASDKEnum), sdkname);
            var info = GetSDKInfo(channel);
            if (info != null)
                info.IsActive = active;
        }

        /// <summary>
        /// Applies each name-to-flag pair through SetActive, so one unknown name throws and stops
        /// the remaining entries.
        /// </summary>
        public void SetActiveByConfig(Dictionary<string, bool> configdic)
        {
            foreach (var x in configdic.Keys)
            {
                var isActive = configdic[x];
                SetActive(x, isActive);
            }
        }

        /// <summary>
        /// Sent with no channel set, like LogTransaction and LogException, unlike the LogEvent
        /// family, which always passes a set from reverseExcept.
        /// </summary>
        private void LogUserData(int age, string gender = "", string userId = "", string verion = "")
        {
            DispatchCall("LogUserData_", null, age, gender, userId, verion);
        }

        /// <summary>
        /// Checks every frame, after Init, whether the header's tracking id has changed. On a
        /// change it updates the cache first, so the user data is sent once per change, with age 0
        /// and empty gender and version.
        /// </summary>
        private void Update()
        {
            if (_useridCache != ServiceHelper.GetHeaderInfo().trackingid && _inited)
            {
                _useridCache = ServiceHelper.GetHeaderInfo().trackingid;
                LogUserData(0, string.Empty, ServiceHelper.GetHeaderInfo().trackingid, string.Empty);
            }
        }

        #region Adjust

        /// <summary>
        /// Every handler in this region has an empty body, so dispatching to this channel does
        /// nothing.
        /// </summary>
        private void Init_AdjustGASDKInfo(Hashtable args, Action<GASDKInfo, ResultEnum, Hashtable> callback)
        {
        }

        private void StartSession_AdjustGASDKInfo()
        {
        }

        private void EndSession_AdjustGASDKInfo()
        {
        }

        private void LogEvent_AdjustGASDKInfo(string eventName)
        {
        }

        private void LogEventWithData_AdjustGASDKInfo(string eventName, string category, string label, float value, AMDictionary parameters)
        {
        }

        private void LogTransaction_AdjustGASDKInfo(string transID, string affiliation, double revenue, double tax, double shipping, string currencyCode, float paygrid=0)
        {
        }

        private void LogException_AdjustGASDKInfo(string exceptionDescription, bool isFatal)
        {
        }

        private void LogUserData_AdjustGASDKInfo(int age, string gender = "", string userId = "", string version = "")
        {
        }
        #endregion

        #region Coconut

        /// <summary>
        /// One queued submission: the message that is sent and the action run once it has been sent
        /// successfully.
        /// </summary>
        private class Job
        {
            public string Message { get; set; }
            public Action Callback { get; set; }
        }

        /// <summary>
        /// Can be called from any thread. It only enqueues under the manager's _lock; the sending
        /// happens later, in Loop on the main loop.
        /// </summary>
        public class PELTAROSubmmitHandler : EventLogger.EventSubmmitHandler
        {
            public void Submit(string message, Action done)
            {
                Job item = new Job { Message = message, Callback = done };
                lock(AnalyticsManager.instance._lock)
                {
                    AnalyticsManager.instance.JobQueue.Enqueue(item);
                }
            }
        }

        private EventLogger logger;
        /// <summary>
        /// A single shared handler instance. Every Submit call goes into the same JobQueue.
        /// </summary>
        private PELTAROSubmmitHandler submithandler = new PELTAROSubmmitHandler();

        /// <summary>
        /// 0 when no request is in flight and 1 while one is. It is set by CompareExchange in
        /// NextSubmit and cleared on every exit path that has finished or failed.
        /// </summary>
        private volatile int _submitLock = 0;
        /// <summary>
        /// Guards JobQueue, which the submit handler and NextSubmit both touch.
        /// </summary>
        private object _lock = new object();
        private Queue<Job> JobQueue = new Queue<Job>();

        // submit single job, called from Loop only.
        private void NextSubmit()
        {
            // Moves the flag from 0 to 1 only if it was 0, so a second call made while a request
            // is pending returns without doing anything.
            if (Interlocked.CompareExchange(ref _submitLock, 1, 0) == 0)
            {
                Job job = null;
                try
                {
                    lock(_lock)
                    {
                        if (JobQueue.Count != 0)
                        {
                            // The job is only peeked, not removed. It leaves the queue only after
                            // a 200 response, so failed sends stay at the head and are retried in
                            // order.
                            job = JobQueue.Peek();
                        }
                        else
                        {
                            // An empty queue releases the flag right away, so the next pass of
                            // Loop can try again.
                            Interlocked.Exchange(ref _submitLock, 0);
                            return;
                        }
                    }
                }
                catch
                {
                    Interlocked.Exchange(ref _submitLock, 0);
                    return;
                }
                if (job == null)
                {
                    return;
                }
                try
                {
                    // The message is sent as a GET through PELTAROHttpRequest. The lambda runs
                    // when the request completes, and the flag stays at 1 until then.
                    PELTAROHttpRequest.MakeNormalRequest(string.Empty, "GET", job.Message, string.Empty, null, 30, (string result, HTTP.Response resp) =>
                    {
                        try
                        {
                            // Only a response with status 200 counts as delivered. A null response
                            // or any other status leaves the job queued for the next pass.
                            if (resp != null && resp.status == 200)
                            {
                                // The job's callback runs before the job is removed from the
                                // queue, and outside _lock.
                                if (job.Callback != null) job.Callback();

                                lock (_lock)
                                {
                                    // Removes the head, which is the job sent above, because this
                                    // method is the only place that dequeues and it peeks only the
                                    // head.
                                    if (JobQueue.Count > 0)
                                        JobQueue.Dequeue();
                                }
                            }
                        }
                        finally
                        {
                            // Runs whether the response was accepted or not, and also if the
                            // callback threw, so one failed request cannot block the queue for
                            // good.
                            Interlocked.Exchange(ref _submitLock, 0);
                        }
                    });
                }
                catch
                {
                    // Covers a synchronous throw from MakeNormalRequest, in which case the
                    // completion lambda never clears the flag.
                    Interlocked.Exchange(ref _submitLock, 0);
                }
            }
        }

        /// <summary>
        /// Endless coroutine that drives NextSubmit. It polls once per second while the device
        /// reports no network, and once per frame otherwise.
        /// </summary>
        private IEnumerator Loop()
        {
            while(true)
            {
                if (UnityEngine.Application.internetReachability == NetworkReachability.NotReachable)
                {
                    yield return new WaitForSeconds(1);
                    continue;
                }

                if (_submitLock != 0)
                {
                    // make sure a submit has finished.
                    yield return new WaitForEndOfFrame();
                    continue;
                }
                
                // will go to PELTAROHttpRequest only when submit list is not empty.
                NextSubmit();
                yield return new WaitForEndOfFrame();
            }
        }

        #endregion

        #region Coconut

        private void Init_CoconutGASDKInfo(Hashtable args, Action<GASDKInfo, ResultEnum, Hashtable> callback)
        {

        }

        private void StartSession_CoconutGASDKInfo()
        {

        }

        private void EndSession_CoconutGASDKInfo()
        {

        }

        private void LogEvent_CoconutGASDKInfo(string category)
        {

        }

        private void LogEventWithData_CoconutGASDKInfo(string category, string action, string label, int value)
        {

        }

        private void LogTransaction_CoconutGASDKInfo(string transID, string sku, float price, string currencyCode)
        {

        }

        private void LogException_CoconutGASDKInfo(string exceptionDescription, bool isFatal)
        {

        }

        private void LogUserData_CoconutGASDKInfo(int age, string gender = "", string userId = "", string version = "")
        {

        }

        /// <summary>
        /// Uses Dictionary.Add, so kvs must not already hold any of these keys, or Add throws
        /// partway through. The timestamp is whole seconds since the Unix epoch in UTC, and the
        /// guid is new on each call.
        /// </summary>
        private void AddCommonProperty(Dictionary<string, string> kvs)
        {
            kvs.Add("channel", ServiceHelper.GetHeaderInfo().channelversion);
            kvs.Add("userid", ServiceHelper.GetHeaderInfo().userid);
            kvs.Add("trackingid", ServiceHelper.GetHeaderInfo().trackingid);
            kvs.Add("appid", ServiceHelper.GetHeaderInfo().apiid);
            kvs.Add("appversion", UnityEngine.Application.version);
            kvs.Add("devicemodule", UnityEngine.SystemInfo.deviceModel);
            // The cast to long truncates: 1700000000.9 seconds is written as "1700000000".
            kvs.Add("timestamp", ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds).ToString());
            kvs.Add("guid", Guid.NewGuid().ToString());
            kvs.Add("APIVersion", "0.6.0");
        }

        #endregion

        #region Dummy

        /// <summary>
        /// The Dummy handlers only write to the Unity console, which makes dispatches visible
        /// without any SDK. Init does nothing here.
        /// </summary>
        private void Init_DummyGASDKInfo(Hashtable args, Action<GASDKInfo, ResultEnum, Hashtable> callback)
        {

        }

        private void StartSession_DummyGASDKInfo()
        {
            Debug.Log("GADummy: place holder sdk start a session.");
        }
        
        private void EndSession_DummyGASDKInfo()
        {
            Debug.Log("GADummy: place holder sdk end a session.");
        }

        private void LogEvent_DummyGASDKInfo(string eventName)
        {
            Debug.Log("GADummy: place holder sdk log event, name = " + eventName);
        }

        private void LogEventWithData_DummyGASDKInfo(string eventName, string category, string label, int value)
        {
            Debug.Log("GADummy: place holder sdk log event, name = " + eventName + ":" + category + ":" + label + ":" + value.ToString());
        }

        private void LogTransaction_DummyGASDKInfo(string transID, string sku, float price, string currencyCode)
        {
            Debug.Log(string.Format("GADummy: place holder sdk log transaction transId:{0} sku:{1} price:{2} currencyCode:{3}", transID, sku, price, currencyCode));
        }

        private void LogException_DummyGASDKInfo(string exceptionDescription, bool isFatal)
        {
            Debug.Log(string.Format("GADummy: place holder sdk log execption isFatal:{0} desc:{1}", isFatal, exceptionDescription));
        }

        private void LogUserData_DummyGASDKInfo(int age, string gender = "", string userId = "", string version = "")
        {
            // Format slots are numbered out of order on purpose: the userId argument, {2}, is
            // printed first and the version, {3}, last.
            Debug.Log(string.Format("GADummy: place holder sdk log execption userId:{2} age:{0} gender:{1} ver:{3}", age, gender, userId, version));
        }

        #endregion

        #region Firebase
        void Init_FirebaseGASDKInfo(Hashtable args, Action<GASDKInfo, ResultEnum, Hashtable> callback)
        {

        }

        void StartSession_FirebaseGASDKInfo()
        {

        }

        void EndSession_FirebaseGASDKInfo()
        {

        }

        void LogEvent_FirebaseGASDKInfo(string category)
        {

        }

        void LogEventWithData_FirebaseGASDKInfo(string category, string action, string label, int value)
        {

        }

        void LogTransaction_FirebaseGASDKInfo(string transID, string sku, float price, string currencyCode)
        {

        }

        void LogException_FirebaseGASDKInfo(string exceptionDescription, bool isFatal)
        {

        }

        void LogUserData_FirebaseGASDKInfo(int age, string gender = "", string userId = "", string version = "")
        {

        }
        #endregion

        #region Game

        void Init_GameGASDKInfo(Hashtable args, Action<GASDKInfo, ResultEnum, Hashtable> callback)
        {

        }

        void StartSession_GameGASDKInfo()
        {

        }

        void EndSession_GameGASDKInfo()
        {

        }

        void LogEvent_GameGASDKInfo(string category)
        {

        }

        void LogEventWithDataPlusExtra_GameGASDKInfo(string category, string action, string label, int value, AMDictionary dic)
        {
            // The extra dictionary is dropped, so this channel handles the call exactly like
            // LogEventWithData.
            LogEventWithData_GameGASDKInfo(category, action, label, value);
        }

        void LogEventWithData_GameGASDKInfo(string category, string action, string label, int value)
        {

        }

        void LogTransaction_GameGASDKInfo(string transID, string sku, float price, string currencyCode)
        {

        }

        void LogException_GameGASDKInfo(string exceptionDescription, bool isFatal)
        {

        }

        void LogUserData_GameGASDKInfo(int age, string gender = "", string userId = "", string verion = "")
        {

        }

        #endregion

        #region GoogleAnalyticsV4
        /// <summary>
        /// Holder of the GoogleAnalyticsV4 component. It is created by CopyGooglyGAConfig and stays
        /// null until then.
        /// </summary>
        private GameObject GoogleGAObj = null;
        
        /// <summary>
        /// Returns null until CopyGooglyGAConfig has created the holder object. Every handler below
        /// checks for that before using the result.
        /// </summary>
        GoogleAnalyticsV4 GetGoogleGaScript()
        {
            var _AnalyticsScript = default(GoogleAnalyticsV4);
            if(GoogleGAObj != null)
            {
                _AnalyticsScript = GoogleGAObj.GetComponent<GoogleAnalyticsV4>();
            }
            return _AnalyticsScript;
        }

        /// <summary>
        /// Creates the component holder if needed, keeps it across scene loads and copies the
        /// channel settings onto it. ScriptAwake is called last, after every field has been set.
        /// </summary>
        public void CopyGooglyGAConfig(GASDKInfo info)
        {
            GoogleGASDKInfo ggi = info as GoogleGASDKInfo;
            GoogleAnalyticsV4 ga = null;
            if (GoogleGAObj == null)
            {
                Debug.Log("GoogleGAObj is null, create a new one");
                GoogleGAObj = new GameObject();
                GoogleGAObj.AddComponent<GoogleAnalyticsV4>();
                GoogleGAObj.name = "GAv4";
            }
            if (GoogleGAObj != null)
            {
                GoogleGAObj.transform.parent = this.transform;
                ga = GoogleGAObj.GetComponent<GoogleAnalyticsV4>();
                Debug.Log("Set GoogleGAObj don't destroyOnLoad");
                GameObject.DontDestroyOnLoad(GoogleGAObj);
            }

            // Clamps the stored settings in place, dispatchPeriod to 0–3600 and sampleFrequency to
            // 0–100. For example, -10 becomes 0 and 250 becomes 100.
            ggi.dispatchPeriod = Mathf.Max(ggi.dispatchPeriod, 0);
            ggi.dispatchPeriod = Mathf.Min(ggi.dispatchPeriod, 3600);

            ggi.sampleFrequency = Mathf.Max(ggi.sampleFrequency, 0);
            ggi.sampleFrequency = Mathf.Min(ggi.sampleFrequency, 100);

            if (GoogleGAObj != null && ga != null && ga != null)
            {
                ga.androidTrackingCode = ggi.androidTrackingCode;
                ga.IOSTrackingCode = ggi.IOSTrackingCode;
                ga.otherTrackingCode = ggi.otherTrackingCode;
                ga.productName = Application.productName;
                ga.bundleIdentifier = Application.identifier;
                ga.bundleVersion = Application.version;
                ga.dispatchPeriod = Mathf.Clamp(ggi.dispatchPeriod, 0, 3600);
                // A period of 0 after clamping is replaced by 5, so both a negative setting and a
                // 0 setting end up as 5.
                if (ga.dispatchPeriod == 0) ga.dispatchPeriod = 5;
                ga.sampleFrequency = Mathf.Clamp(ggi.sampleFrequency, 0, 100);
                // A sample frequency of 0 is replaced by 100, so an unset frequency samples
                // everything.
                if (ga.sampleFrequency == 0) ga.sampleFrequency = 100;
                
                // Matching is case-sensitive. Any other text, including null, selects WARNING.
                switch (ggi.logLevel)
                {
                case "info":
                    ga.logLevel = GoogleAnalyticsV4.DebugMode.INFO;
                    break;
                case "error":
                    ga.logLevel = GoogleAnalyticsV4.DebugMode.ERROR;
                    break;
                case "verbose":
                    ga.logLevel = GoogleAnalyticsV4.DebugMode.VERBOSE;
                    break;
                default:
                    ga.logLevel = GoogleAnalyticsV4.DebugMode.WARNING;
                    break;
                }

                ga.anonymizeIP = ggi.anonymizeIP;
                ga.UncaughtExceptionReporting = ggi.UncaughtExceptionReporting;
                ga.sendLaunchEvent = ggi.sendLaunchEvent;
                ga.dryRun = ggi.dryRun;
                ga.sessionTimeout = ggi.sessionTimeout;
                ga.enableAdId = ggi.enableAdId;
                ga.ScriptAwake();
            }
        }

        /// <summary>
        /// Configures the component only when the channel is active. The user-id override is then
        /// applied whenever Init passes a "userid" argument, and the callback always reports Ok.
        /// </summary>
        void Init_GoogleGASDKInfo(Hashtable args, Action<GASDKInfo, ResultEnum, Hashtable> callback)
        {
            GASDKInfo info = GetSDKInfo(GASDKEnum.GoogleGASDKInfo);
            if (info != null && info.IsActive)
                CopyGooglyGAConfig(info);
            if (args != null)
            {
                if (args.ContainsKey("userid"))
                {
                    var ga = GetGoogleGaScript();
                    UnityEngine.Debug.Log("GoogleAnalytics userid:" + (string)args["userid"]);
                    ga.SetUserIDOverride((string)args["userid"]);
                }
            }
            if (callback != null) callback(info, ResultEnum.Ok, null);
        }

        /// <summary>
        /// realtimeSinceStartup at the last StartSession, in seconds; -1 until a session has
        /// started.
        /// </summary>
        float m_lastSessionTiming = -1f; 
        void StartSession_GoogleGASDKInfo()
        {
            var gaScript = GetGoogleGaScript();
            var info = GetSDKInfo(GASDKEnum.GoogleGASDKInfo);
            if (gaScript != null && info != null && info.IsActive)
            {
                Debug.Log(gaScript.androidTrackingCode);
                gaScript.StartSession();

                m_lastSessionTiming = Time.realtimeSinceStartup;
            }
        }

        void EndSession_GoogleGASDKInfo()
        {
            var gaScript = GetGoogleGaScript();
            var info = GetSDKInfo(GASDKEnum.GoogleGASDKInfo);
            if (gaScript != null && info != null && info.IsActive)
            {
                gaScript.StopSession();
                // The duration is rounded to whole seconds before being scaled: 12.6 s becomes 13
                // and is sent as 13000 ms.
                gaScript.LogTiming(new TimingHitBuilder().SetTimingCategory("Session").SetTimingInterval(Mathf.RoundToInt(Time.realtimeSinceStartup - m_lastSessionTiming) * (long)1000).SetTimingName("timing").SetTimingLabel("default").SetCustomDimension(1, ServiceHelper.GetChannelName()));
            }
        }

        void LogEvent_GoogleGASDKInfo(string category)
        {
            var gaScript = GetGoogleGaScript();
            var info = GetSDKInfo(GASDKEnum.GoogleGASDKInfo);
            if (gaScript != null && info != null && info.IsActive)
            {
                // Events without data are sent with action "defaultAction", an empty label and
                // value 0. Channel name is sent as custom dimension 1, as in the other hits.
                gaScript.LogEvent(new EventHitBuilder().SetEventCategory(category).SetEventAction("defaultAction").SetEventLabel(string.Empty).SetEventValue(0).SetCustomDimension(1, ServiceHelper.GetChannelName()));
            }
        }
        
        void LogEventWithDataPlusExtra_GoogleGASDKInfo(string category, string action, string label, int value, AMDictionary dic)
        {
            LogEventWithData_GoogleGASDKInfo(category, action, label, value);
        }


        void LogEventWithData_GoogleGASDKInfo(string category, string action, string label, int value)
        {
            var gaScript = GetGoogleGaScript();
            var info = GetSDKInfo(GASDKEnum.GoogleGASDKInfo);
            if (gaScript != null && info != null && info.IsActive)
            {
                gaScript.LogEvent(new EventHitBuilder().SetEventCategory(category).SetEventAction(action).SetEventLabel(label).SetEventValue(value).SetCustomDimension(1, ServiceHelper.GetChannelName()));
            }
        }

        void LogTransaction_GoogleGASDKInfo(string transID, string sku, float price, string currencyCode)
        {
            var info = GetSDKInfo(GASDKEnum.GoogleGASDKInfo);
            var gaScript = GetGoogleGaScript();
            // The transaction is sent only when Messenger holds no "IAPManager" message, meaning
            // GetMessage returns null or empty.
            if (gaScript != null && info != null && info.IsActive && string.IsNullOrEmpty(Messenger.GetMessage("IAPManager"))) // double log problem.
            {
                // The SKU is sent as the affiliation, and tax and shipping are fixed at 0.
                gaScript.LogTransaction(new TransactionHitBuilder().SetTransactionID(transID).SetAffiliation(sku).SetRevenue(price).SetTax(0).SetShipping(0).SetCurrencyCode(currencyCode).SetCustomDimension(1, ServiceHelper.GetChannelName()));
            }
        }

        void LogException_GoogleGASDKInfo(string exceptionDescription, bool isFatal)
        {
            var gaScript = GetGoogleGaScript();
            var info = GetSDKInfo(GASDKEnum.GoogleGASDKInfo);
            if (gaScript != null && info != null && info.IsActive)
            {
                gaScript.LogException(new ExceptionHitBuilder().SetExceptionDescription(exceptionDescription).SetFatal(isFatal).SetCustomDimension(1, ServiceHelper.GetChannelName()));
            }
        }
        void LogUserData_GoogleGASDKInfo(int age, string gender = "", string userId = "", string verion = "")
        {
            var info = GetSDKInfo(GASDKEnum.GoogleGASDKInfo);
            try
            {
                var ga = GetGoogleGaScript();
                if (ga != null && info != null && info.IsActive)
                {
                    UnityEngine.Debug.Log("GoogleAnalytics userid:" + userId);
                    // The old override is cleared before the new id is set. Any exception is
                    // swallowed, so a failed user-id update never reaches the dispatcher.
                    ga.ClearUserIDOverride();
                    ga.SetUserIDOverride(userId);
                }
            }
            catch (Exception) { }
        }

        void OnGoogleGASDKInfoSettingChanged(GASDKInfo info)
        {

        }

        void OnGoogleGASDKInfoActiveChanged(GASDKInfo info)
        {

        }

        #endregion

        #region UMengGASDK

        /// <summary>
        /// Set at the end of UMeng Init. Once it is set, SetChannel_UMengGASDKInfo refuses to
        /// change the channel.
        /// </summary>
        private bool m_inited = false;
        /// <summary>
        /// Fills missing settings with "default" and "Android" and applies the channel and user id
        /// from args. It then starts the SDK and, when DPlus is enabled, registers channel and
        /// tracking id as super properties.
        /// </summary>
        void Init_UMengGASDKInfo(Hashtable args, Action<GASDKInfo, ResultEnum, Hashtable> callback)
        {
            var info = GetSDKInfo(GASDKEnum.UMengGASDKInfo) as UMengGASDKInfo;
            if (string.IsNullOrEmpty(info.appid_Android)) info.appid_Android = "default";
            if (string.IsNullOrEmpty(info.channelid)) info.channelid = "Android";
            if (args != null)
            {
                if (args.ContainsKey("channel") && !string.IsNullOrEmpty(args["channel"] as string))
                {
                    // Running before UmengConfigure.Init means a channel "Steam" in args replaces
                    // info.channelid, so Init below receives "Steam" rather than the stored value.
                    SetChannel_UMengGASDKInfo(args["channel"] as string);
                }
                if (args.ContainsKey("userid"))
                {
                    Umeng.GA.ProfileSignIn((string)args["userid"]);
                }
            }
            UmengConfigure.Init(info.appid_Android, info.channelid);
            // This start call uses the header's channelversion, not info.channelid, so the two can
            // differ.
            Umeng.Analytics.StartWithAppKeyAndChannelId(info.appid_Android, ServiceHelper.GetHeaderInfo().channelversion);
            if (args != null)
            {
                if (args.ContainsKey("channel") && !string.IsNullOrEmpty(args["channel"] as string))
                {
                    SetChannel_UMengGASDKInfo(args["channel"] as string);
                }
                if (args.ContainsKey("userid"))
                {
                    Umeng.GA.ProfileSignIn((string)args["userid"]);
                }
            }
            Umeng.Analytics.SetLogEnabled(info.enableLog);

            // The keys are read from args here, and they are the same "channel" and "userid" keys
            // that Init sets.
            if (info.enableDPlus)
            {
                Umeng.JSONObject json = new Umeng.JSONObject();
                if (args.ContainsKey("channel")) json.Add("channel", new Umeng.JSONString((string)args["channel"]));
                if (args.ContainsKey("userid")) json.Add("trackingid", new Umeng.JSONString((string)args["userid"]));
                Umeng.DplusAgent.registerSuperProperty(json);
            }

            // Set only after the channel has been applied, so the SetChannel calls above are
            // accepted.
            m_inited = true;
            if (callback != null) callback(info, ResultEnum.Ok, null);
        }

        /// <summary>
        /// Works only before Init has finished; afterwards it logs an error and leaves the channel
        /// unchanged. A missing channel info is ignored.
        /// </summary>
        void SetChannel_UMengGASDKInfo(string channelId)
        {
            if(m_inited)
            {
                UnityEngine.Debug.LogError("Umeng GA SDK: should set channel before call init!");
                return;
            }
            UMengGASDKInfo info = GetSDKInfo(GASDKEnum.UMengGASDKInfo) as UMengGASDKInfo;
            if (info != null) info.channelid = channelId;
        }

        void StartSession_UMengGASDKInfo()
        {

        }

        void EndSession_UMengGASDKInfo()
        {

        }

        void LogEvent_UMengGASDKInfo(string category)
        {
            // A plain event is sent as data with empty action and label and value 0, so the event
            // name becomes "category_".
            LogEventWithData_UMengGASDKInfo(category, string.Empty, string.Empty, 0);
        }

        void LogEventWithData_UMengGASDKInfo(string category, string action, string label, int value)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("label", label);
            // The event name joins category and action with an underscore: "Shop" and "Buy" give
            // "Shop_Buy". The label goes in the parameter dictionary and the value is passed
            // separately.
            Umeng.Analytics.Event(category + "_" + action, dic, value);

            var info = (UMengGASDKInfo)GetSDKInfo(GASDKEnum.UMengGASDKInfo);
            // When DPlus is enabled, the same event name is also tracked with label and value as
            // JSON.
            if (info.enableDPlus)
            {
                Umeng.JSONObject json = new Umeng.JSONObject();
                json.Add("label", new Umeng.JSONString(label));
                json.Add("value", new Umeng.JSONNumber(value));
                Umeng.DplusAgent.track(category + "_" + action, json);
            }
        }

        void LogEventWithDataPlusExtra_UMengGASDKInfo(string category, string action, string label, int value, AMDictionary dic)
        {
            // "label" is added first, so an extra dictionary that also holds a "label" key makes
            // Dictionary.Add throw before anything is sent.
            Dictionary<string, string> paramDic = new Dictionary<string, string>();
            paramDic.Add("label", label);
            if(dic != null)
            {
                // The string copy of the extras goes to the standard event, while the typed copy
                // below goes to DPlus.
                Dictionary<string, string> _dic = dic.GetStringDicCopyWithoutTypeTag();
                foreach (var k in _dic.Keys)
                    paramDic.Add(k, _dic[k]);
            }
            Umeng.Analytics.Event(category + "_" + action, paramDic, value);

            var info = (UMengGASDKInfo)GetSDKInfo(GASDKEnum.UMengGASDKInfo);
            if (info.enableDPlus)
            {
                Umeng.JSONObject json = new Umeng.JSONObject();
                json.Add("label", new Umeng.JSONString(label));
                json.Add("value", new Umeng.JSONNumber(value));
                if (dic != null)
                {
                    var dd = dic.GetDicCopy();
                    foreach (var k in dd.Keys)
                    {
                        // Each value is added with the JSON type that matches its tag. A value
                        // whose tag is not Double, Int, String or Bool is left out of the DPlus
                        // payload.
                        switch (dic.TypeOf(k))
                        {
                            case AMDictionary.TypeTag.Double:
                                json.Add(k, new Umeng.JSONNumber((double)dd[k]));
                                break;
                            case AMDictionary.TypeTag.Int:
                                json.Add(k, new Umeng.JSONNumber((int)dd[k]));
                                break;
                            case AMDictionary.TypeTag.String:
                                json.Add(k, new Umeng.JSONString((string)dd[k]));
                                break;
                            case AMDictionary.TypeTag.Bool:
                                json.Add(k, new Umeng.JSONBool((bool)dd[k]));
                                break;
                        }
                    }
                }
                Umeng.DplusAgent.track(category + "_" + action, json);
            }
        }

        void LogTransaction_UMengGASDKInfo(string transID, string sku, float price, string currencyCode)
        {
            // The price is passed as both numeric arguments, with the SKU, a quantity of 1 and a
            // fixed pay source; transID and currencyCode reach only the DPlus record below.
            Umeng.GA.Pay(price, Umeng.GA.PaySource.Source20, sku, 1, price);

            var info = (UMengGASDKInfo)GetSDKInfo(GASDKEnum.UMengGASDKInfo);
            if (info.enableDPlus)
            {
                Umeng.JSONObject json = new Umeng.JSONObject();
                json.Add("transID", new Umeng.JSONString(transID));
                json.Add("sku", new Umeng.JSONString(sku));
                json.Add("price", new Umeng.JSONNumber(price));
                json.Add("currencyCode", new Umeng.JSONString(currencyCode));
                Umeng.DplusAgent.track("Transaction", json);
            }
        }

        void LogException_UMengGASDKInfo(string exceptionDescription, bool isFatal)
        {
            // Exceptions become ordinary events named "Exception_Fatal" or "Exception_NonFatal",
            // with the description as label and value 0.
            LogEventWithData_UMengGASDKInfo("Exception", (isFatal ? "Fatal" : "NonFatal"), exceptionDescription, 0);
        }

        void LogUserData_UMengGASDKInfo(int age, string gender = "", string userId = "", string version = "")
        {
            // Signs the previous profile off before signing in the new id. With DPlus, the
            // "trackingid" super property is unregistered and registered again, so it reflects the
            // new id.
            Umeng.GA.ProfileSignOff();
            Umeng.GA.ProfileSignIn(userId);

            var info = (UMengGASDKInfo)GetSDKInfo(GASDKEnum.UMengGASDKInfo);
            if (info.enableDPlus)
            {
                Umeng.DplusAgent.unregisterSuperProperty("trackingid");
                Umeng.JSONObject json = new Umeng.JSONObject();
                json.Add("trackingid", new Umeng.JSONString(userId));
                Umeng.DplusAgent.registerSuperProperty(json);
            }
        }
        #endregion
    }
}
