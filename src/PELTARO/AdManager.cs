/*
 * Runs ad mediation by reading ad settings from the framework config, choosing between the global
 * and China setups, and passing the chosen tiers, banned providers and timeouts to the
 * AdDispatcher singleton. The class also forwards readiness checks and show calls for video,
 * interstitial and wall ads to that dispatcher. Init must run first: it loads the legacy config,
 * which switches off listed SDK entries, and then the mediation config. The chosen region is kept
 * in PlayerPrefs, so each launch first applies the last saved region and replaces it once the
 * DnsChecker result arrives. Update re-pulls the mediation config when its timer fires, polls
 * video readiness every five seconds and raises the deferred video-loaded event.
 */
#define LOG_CISAD

using System;
using System.Collections.Generic;
using PELTARO;
using UnityEngine;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using Newtonsoft.Json;

namespace PELTARO
{
    [MacroDependency("LOG_CISAD")]
    public class AdManager : BaseManager<AdManager, AdSDKInfo, AdSDKEnum>
    {
        private const string LOG_MACRO = "LOG_CISAD";

        /// <summary>
        /// PlayerPrefs key holding the region picked by the last DNS check; only the values in
        /// KEY_GLOBAL and KEY_CHINA are accepted when it is read back.
        /// </summary>
        private static readonly string KEY_LAST_CONFIG_REGION = "CISAD_KEY_LAST_CONFIG_REGION";
        private static readonly string KEY_GLOBAL = "global";
        private static readonly string KEY_CHINA = "china";

        /// <summary>
        /// Returns the stored region. An empty or missing value gives "global" without writing
        /// anything. An unknown value, for example "europe", is overwritten with "global" so that
        /// later reads see a valid value.
        /// </summary>
        private string GetLastConfigRegion()
        {
            var ret = PlayerPrefs.GetString(KEY_LAST_CONFIG_REGION, string.Empty);
            if (string.IsNullOrEmpty(ret))
            {
                return KEY_GLOBAL;
            }
            else if (ret != KEY_CHINA && ret != KEY_GLOBAL)
            {
                SetConfigRegion(KEY_GLOBAL);
                return KEY_GLOBAL;
            }
            else
            {
                return ret;
            }
        }
        
        private void SetConfigRegion(string region)
        {
            PlayerPrefs.SetString(KEY_LAST_CONFIG_REGION, region);
        }
        
        /// <summary>
        /// Both configs are handled in one try block, so an exception in the legacy step also skips
        /// the mediation step. Either failure is reported rather than thrown, which keeps Init
        /// running.
        /// </summary>
        private void LoadFrameworkConfig()
        {
            try
            {
                var ret = FrameworkConfig.GetFrameworkConfig();
                ProcessLegacyConfig(ret);
                var mediationConfig = FrameworkConfig.GetAdMediationConfig();
                ProcessConfig(mediationConfig);
            }
            catch (Exception e)
            {
                PELTAROFramework.ReportException("AdManager ProcessConfig Exception",e);
            }
        }

        /// <summary>
        /// Only deactivates SDK entries and never reactivates them. A missing key or a null config
        /// leaves every entry as it was.
        /// </summary>
        private void ProcessLegacyConfig(JObject config)
        {
            if (null != config)
            {
                var npjarry = config.Property("AdManager_BannedSDKs");
                if (null != npjarry)
                {
                    // The banned list is matched by exact SDK name against the entries of every
                    // platform, not only the current one.
                    List<string> sdkblacklist = JsonConvert.DeserializeObject<List<string>>(npjarry.Value.ToString());
                    foreach (var v in SingletonMonoBehaviourClass<AdManager>.instance.SDKs.Values)
                    {
                        foreach (AdSDKInfo i in v)
                        {
                            if (sdkblacklist.Contains(i.Name))
                            {
                                i.IsActive = false;
                            }
                        }
                    }
                }

                var npjnoips = config.Property("AdManager_iPhoneXDisable");
                if(null != npjnoips)
                {
                    bool noipsdk = true;
                    noipsdk = JsonConvert.DeserializeObject<bool>(npjnoips.Value.ToString());
                    // The switch applies only when the device model string contains one of these
                    // two identifiers. On every other device the flag is read but has no effect.
                    if (SystemInfo.deviceModel.Contains("iPhone10,3") || SystemInfo.deviceModel.Contains("iPhone10,6"))
                    {
                        if (noipsdk == true)
                        {
                            foreach (var v in SingletonMonoBehaviourClass<AdManager>.instance.SDKs.Values)
                            {
                                foreach (AdSDKInfo i in v)
                                {
                                    // Only AdMob entries are switched off. Their type is checked,
                                    // not their name.
                                    if (i is AdMobAdSDKInfo)
                                    {
                                        i.IsActive = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the mediation config asynchronously. A null result is ignored, so the settings
        /// applied last stay in force until a later pull succeeds.
        /// </summary>
        public void UpdateADMediationConfig()
        {
            FrameworkConfig.GetAdMediationConfigAsync((data) =>
            {
                if (null == data)
                {
                    return;
                }
                ProcessConfig(data);
            });
        }

        /// <summary>
        /// Applies the config in two stages. First it applies right away using the saved region.
        /// Then, only when ADConfigEnable is true, it runs a DNS check whose callback applies again
        /// and stores the detected region. A parse failure or a null config is reported and returns
        /// before anything is applied.
        /// </summary>
        private void ProcessConfig(JObject config)
        {
            ADConfig adconfig = null;
            try
            {
                if (null == config)
                {
                    return;
                }
                adconfig = config.ToObject<ADConfig>();
            }
            catch (Exception e)
            {
                PELTAROFramework.ReportException("AdManager ProcessConfig Exception", e);
            	return;
            }

            if (null == adconfig)
            {
                return;
            }

            string lastconfigregion = GetLastConfigRegion();
            // China settings are used here only if the saved region is "china" and a sub-config
            // named "china" (compared case-insensitively) exists. Otherwise the top-level global
            // settings apply.
            if(lastconfigregion == KEY_CHINA && null != adconfig.RegionConfig && adconfig.RegionConfig.Count > 0)
            {
                ADSubConfig chinaconfig = adconfig.RegionConfig.Find(x => x.Region.ToLower() == "china");
                if(chinaconfig != null)
                {
                    SingletonMonoBehaviourClass<AdDispatcher>.instance.ApplyConfig(chinaconfig.FirstImpression, chinaconfig.FirstImpressionTiers, adconfig.BannedADProviders, chinaconfig.PriorityOrder, "china", adconfig.ADConfigID);
                }
                else
                {
                    SingletonMonoBehaviourClass<AdDispatcher>.instance.ApplyConfig(adconfig.FirstImpression, adconfig.FirstImpressionTiers, adconfig.BannedADProviders, adconfig.PriorityOrder, "global", adconfig.ADConfigID);
                }
            }
            else
            {
                SingletonMonoBehaviourClass<AdDispatcher>.instance.ApplyConfig(adconfig.FirstImpression, adconfig.FirstImpressionTiers, adconfig.BannedADProviders, adconfig.PriorityOrder, "global", adconfig.ADConfigID);
            }

            if (adconfig.ADConfigEnable == true)
            {
                DnsLocationDetector.ResultEnum result = SingletonMonoBehaviourClass<DnsChecker>.instance.result;
                bool firstinsimp = adconfig.FirstImpression;
                List<ADOrderTier> firsttiers = adconfig.FirstImpressionTiers;
                List<string> baproviders = adconfig.BannedADProviders;
                List<ADOrderTier> normaltiers = adconfig.PriorityOrder;

                try
                {
                    if (null != adconfig.RegionConfig && adconfig.RegionConfig.Count > 0)
                    {
                        ADSubConfig chinaconfig = adconfig.RegionConfig.Find(x => x.Region.ToLower() == "china");

                        if (chinaconfig != null)
                        {
                            // The DNS result arrives in a callback, possibly after this method has
                            // returned. Each outcome reapplies the settings and saves its region,
                            // so the next launch starts from the result found here.
                            SingletonMonoBehaviourClass<DnsChecker>.instance.MakeCheck((checkResult)=>
                            {
                                if (checkResult == DnsLocationDetector.ResultEnum.China)
                                {
                                    AdAnalysis.EventUseConfig("china", adconfig.ADConfigID);
                                    SingletonMonoBehaviourClass<AdDispatcher>.instance.ApplyConfig(chinaconfig.FirstImpression, chinaconfig.FirstImpressionTiers, null, chinaconfig.PriorityOrder, "china", adconfig.ADConfigID);
                                    SetConfigRegion(KEY_CHINA);
                                }
                                else
                                {
                                    AdAnalysis.EventUseConfig("global", adconfig.ADConfigID);
                                    SingletonMonoBehaviourClass<AdDispatcher>.instance.ApplyConfig(adconfig.FirstImpression, adconfig.FirstImpressionTiers, null, adconfig.PriorityOrder, "global", adconfig.ADConfigID);
                                    SetConfigRegion(KEY_GLOBAL);
                                }
                            });
                        }
                        else
                        {
                            // No China sub-config exists, so the global settings applied above
                            // stand and only the analytics event is sent.
                            AdAnalysis.EventUseConfig("global", adconfig.ADConfigID);
                        }

                    }
                    else
                    {
                        AdAnalysis.EventUseConfig("global", adconfig.ADConfigID);
                    }

                    // The play timeout and pull interval are set only when ADConfigEnable is true.
                    // Any exception in this block is logged as an event and not reported.
                    SingletonMonoBehaviourClass<AdDispatcher>.instance.SetPlayTimeOut(adconfig.ADPlayTimeout);
                    SetUpdateInterval(adconfig.ADConfigUpdateInterval);
                }
                catch (Exception e)
                {
                    Delegater.LogEvent("FrameworkException", "AdConfigParsedFailed", e.Message, 0);
                }
                
            }
        }

        /// <summary>
        /// 通过AD服务器配置可以关闭广告的优先级重排
        /// </summary>
        [BaseManagerGlobalConfig]
        public bool DisablePriorityReorder
        {
            // Reads the flag from the base manager's shared config store under the key
            // "DisablePriorityReorder".
            get
            {
                return config["DisablePriorityReorder"];
            }
            set
            {
                config["DisablePriorityReorder"] = value;
            }
        }

        /// <summary>
        /// One priority tier: a map from provider name to a priority number, which is passed as-is
        /// to the dispatcher.
        /// </summary>
        public class ADOrderTier
        {
            public Dictionary<string, int> Priority = new Dictionary<string, int>();
        }

        public class ADSubConfig
        {
            public string Region;
            public bool FirstImpression;
            public List<ADOrderTier> FirstImpressionTiers = new List<ADOrderTier>();
            public List<ADOrderTier> PriorityOrder = new List<ADOrderTier>();
        }

        /// <summary>
        /// Deserialised from the mediation JSON with ToObject. Fields missing from the JSON keep
        /// the initial values shown here: ID "0", a 600-second pull interval and a 30-second play
        /// timeout. BannedADProviders has no initial value, so it stays null when absent.
        /// </summary>
        public class ADConfig
        {
            public string ADConfigID = "0";
            public bool ADEnable = true;
            public bool ADConfigEnable = true;
            public bool FirstImpression;
            public float ADConfigUpdateInterval = 600f;
            public float ADPlayTimeout = 30f;

            public List<ADOrderTier> FirstImpressionTiers = new List<ADOrderTier>();
            public List<ADOrderTier> PriorityOrder = new List<ADOrderTier>();
            public List<string> BannedADProviders;
            public List<ADSubConfig> RegionConfig = new List<ADSubConfig>();

            /// <summary>
            /// Finds the SDK entry with exactly this name among the entries for the manager's
            /// current Platform. It returns null for an empty name, a null list or no match, and
            /// returns the first match if names repeat.
            /// </summary>
            public AdSDKInfo ParseSDKInfo(string pname)
            {
                if (string.IsNullOrEmpty(pname))
                {
                    return null;
                }

                List<AdSDKInfo> alist = SingletonMonoBehaviourClass<AdManager>.instance.SDKs[SingletonMonoBehaviourClass<AdManager>.instance.Platform];
                if (null == alist)
                {
                    return null;
                }

                foreach (AdSDKInfo i in alist)
                {
                    if (i.Name == pname)
                    {
                        return i;
                    }
                }

                return null;
            }
        }

        public void Init()
        {
            // The DNS checker is initialised on every call, even after the m_inited guard below
            // has made further calls return early.
            SingletonMonoBehaviourClass<DnsChecker>.instance.Init();

            if (m_inited)
            {
                return;
            }

            // The timer starts with the 600-second default. Loading the config below can replace
            // it through SetUpdateInterval.
            m_pullConfigTimer = new AdTimer(m_pullConfigInterval, false);
            m_videoReadyCheckTime = Time.time;

            InitManager();

            // Runs after InitManager and before the dispatcher's Init, so the SDK entries it
            // deactivates and the settings it applies are in place when the dispatcher
            // initialises.
            LoadFrameworkConfig();

            SingletonMonoBehaviourClass<AdDispatcher>.instance.Init();

            m_inited = true;
        }

        public bool IsVideoReady(string placement = null)
        {
            // Returns false instead of calling through when there is no dispatcher instance.
            if (SingletonMonoBehaviourClass<AdDispatcher>.instance == null)
            {
                return false;
            }
            return SingletonMonoBehaviourClass<AdDispatcher>.instance.IsVideoReady(placement);
        }

        public bool IsInterstitialReady(string placement = null)
        {
            if (SingletonMonoBehaviourClass<AdDispatcher>.instance == null)
            {
                return false;
            }
            return SingletonMonoBehaviourClass<AdDispatcher>.instance.IsInterstitialReady(placement);
        }

        /// <summary>
        /// 判断是否正在播放视频
        /// </summary>
        /// <returns> true or false </returns>
        public bool IsShowingVideoAd()
        {
            return SingletonMonoBehaviourClass<AdDispatcher>.instance.IsShowing;
        }

        public string ShowVideo(string placement = null)
        {
            return SingletonMonoBehaviourClass<AdDispatcher>.instance.ShowVideo(placement);
        }

        public ADShowInfo ShowVideoWithExtraInfo(string placement = null)
        {
            return SingletonMonoBehaviourClass<AdDispatcher>.instance.ShowVideoWithExtraInfo(placement);
        }

        public string ShowInterstitial(string placement = null)
        {
            return SingletonMonoBehaviourClass<AdDispatcher>.instance.ShowInterstitial(placement);
        }

        /// <summary>
        /// Passes the new order to the dispatcher unless DisablePriorityReorder is set, in which
        /// case it only writes a log line.
        /// </summary>
        public void ReorderProviderPriority(Dictionary<string, List<Dictionary<string, int>>> orderdic)
        {
            if (DisablePriorityReorder)
            {
                UnityEngine.Debug.Log("[PELTARO.AdManager]======== AdManager manager disable priority reorder ========");
                return;
            }
            SingletonMonoBehaviourClass<AdDispatcher>.instance.Reorder(orderdic);
        }

        float m_pullConfigInterval = 600f;

        /// <summary>
        /// 广告设置刷新间隔，秒
        /// </summary>
        public void SetUpdateInterval(float newtimeout)
        {
            // The timer is rebuilt only when the value differs from the current interval, and the
            // new value is raised to at least 600 seconds. Example: with 600 stored, a value of
            // 300 differs, gets clamped to 600, and the timer is recreated at 600. Passing 600
            // again then changes nothing.
            if (Mathf.Abs(m_pullConfigInterval - newtimeout) > float.Epsilon)
            {
                m_pullConfigInterval = newtimeout;
                m_pullConfigInterval = Mathf.Max(m_pullConfigInterval, 600f);
                m_pullConfigTimer = new AdTimer(m_pullConfigInterval, false);
            }
        }

        /// <summary>
        /// Each event starts with an empty handler, so raising it with no subscribers does not
        /// throw.
        /// </summary>
        public event Action<AdLoadResult> EventVideoLoaded = (a) => { };
        public event Action<AdFinishResult> EventVideoFinish = (a) => { };
        public event Action<string> EventVideoShowing = (a) => { };
        public event Action<AdLoadResult> EventInterstitialLoaded = (a) => { };
        public event Action<AdFinishResult> EventInterstitialFinish = (a) => { };
        public event Action<string> EventInterstitialShowing = (a) => { };

        private AdTimer m_pullConfigTimer;

        private bool m_inited;

        void Update()
        {
            // OnVideoLoaded only sets a flag, and the event is raised here with a null argument on
            // the next frame. Several loads before that frame produce a single event.
            if (m_eventVideoLoadedFlag)
            {
                EventVideoLoaded(null);
                m_eventVideoLoadedFlag = false;
            }

            // The check time moves forward by exactly 5 seconds, not to the current time. After a
            // 20-second stall the check therefore fires on several frames in a row until it
            // catches up. Readiness is not polled while an ad is showing.
            if (Time.time - m_videoReadyCheckTime > 5f)
            {
                m_videoReadyCheckTime += 5f;
                if (!SingletonMonoBehaviourClass<AdDispatcher>.instance.IsShowing)
                {
                    SingletonMonoBehaviourClass<AdDispatcher>.instance.IsVideoReady();
                }
            }

            if (null != m_pullConfigTimer && m_pullConfigTimer.Check())
            {
                UpdateADMediationConfig();
            }
        }

        private float m_videoReadyCheckTime;
        private bool m_eventVideoLoadedFlag;
        public void OnVideoLoaded()
        {
            m_eventVideoLoadedFlag = true;
        }

        /// <summary>
        /// Clears the dispatcher's showing state before raising EventVideoFinish and cancels the
        /// pending "_playVideoTimeout" invoke, so that timeout does not fire for an ad that has
        /// already ended.
        /// </summary>
        public void OnVideoFinish(AdFinishResult res)
        {
            SingletonMonoBehaviourClass<AdDispatcher>.instance.IsShowing = false;
            AdManagerDebugTool.OnAdFinish(res.AdType);
            EventVideoFinish(res);
            SingletonMonoBehaviourClass<AdDispatcher>.instance.CancelInvoke("_playVideoTimeout");
        }

        internal void OnVideoClick(string Provider)
        {
            AdAnalysis.EventVideoClick(Provider);
        }

        /// <summary>
        /// Raises EventVideoShowing and then marks the first-impression setup as used on the
        /// dispatcher.
        /// </summary>
        public void OnVideoShowing(string adtype)
        {
            AdManagerDebugTool.OnAdStart(adtype);
            EventVideoShowing(adtype);
            SingletonMonoBehaviourClass<AdDispatcher>.instance.SetFirstImpressionUsed();
        }
        public void OnInterstitialLoaded()
        {
            EventInterstitialLoaded(null);
        }

        public void OnInterstitialFinish(AdFinishResult res)
        {
            EventInterstitialFinish(res);
        }
        public void OnInterstitalShowing(string adtype)
        {
            EventInterstitialShowing(adtype);
        }

        public event Action<AdLoadResult> EventWallLoaded = (a) => { };
        public event Action<AdFinishResult> EventWallFinished = (a) => { };
        public event Action<bool> EventWallRewardDelivered = (a) => { };
        public event Action<string> AnalysisSuccessRate = (a) => { };
        public void OnWallLoaded()
        {
        }
        public void OnWallFinish(AdFinishResult res)
        {
        }

        public void OnWallShowing(string adtype)
        {
        }

        /// <summary>
        /// Calls to Log are removed by the compiler unless LOG_CISAD is defined, as it is at the
        /// top of this file.
        /// </summary>
        [Conditional(LOG_MACRO)]
        public static void Log(System.Object info)
        {
        }

        [Obsolete("use SetNetworkStatus instead", false)]
        public void SetCarrierEnable(bool insterstitial, bool video, bool wall)
        {
        }

        /// <summary>
        /// Both flags are written before RefreshNetworkSettings runs, so the refresh sees the new
        /// wifi and carrier values together.
        /// </summary>
        public void SetNetworkStatus(bool wifi, bool carrier)
        {
            SingletonMonoBehaviourClass<AdDispatcher>.instance.mWifiEnable = wifi;
            SingletonMonoBehaviourClass<AdDispatcher>.instance.mCarrierEnable = carrier;
            SingletonMonoBehaviourClass<AdDispatcher>.instance.RefreshNetworkSettings();
        }

        // 玩家点击wall领取奖励
        public void GetWallReward()
        {
            SingletonMonoBehaviourClass<AdDispatcher>.instance.WallGetReward();
        }

        // 判断wall是否准备好
        public bool IsWallReady
        {
            get
            {
                return SingletonMonoBehaviourClass<AdDispatcher>.instance.IsWallReady(null);
            }
        }

        // 显示wall
        public void ShowWall(string placement)
        {
            SingletonMonoBehaviourClass<AdDispatcher>.instance.ShowWall(placement);
        }

        // 使用平台钻石进行购买操作
        public void SpendCurrencyWall(int count)
        {
            SingletonMonoBehaviourClass<AdDispatcher>.instance.WallSpendCurrency(count);
        }

        private void OnChanceAdSDKInfoActiveChanged(AdSDKInfo info)
        {
        }

        private void OnChanceAdSDKInfoSettingChanged(AdSDKInfo info)
        {
        }

        //Tapjoy

        private GameObject TapjoyCreatePrefab()
        {
            // Loads and instantiates the "TapjoyUnity" prefab. The object is renamed because Unity
            // appends "(Clone)" to instantiated objects.
            GameObject tapjoyUnityPrefab = Instantiate(Resources.Load("TapjoyUnity", typeof(GameObject))) as GameObject;
            tapjoyUnityPrefab.name = "TapjoyUnity";
            GameObject thirdpartsdkobj = GameObject.Find("ThirdPartSdk");
            // If no "ThirdPartSdk" object exists, the prefab stays at the scene root.
            if (thirdpartsdkobj != null)
            {
                tapjoyUnityPrefab.transform.SetParent(thirdpartsdkobj.transform);
            }
            return tapjoyUnityPrefab;
        }

        private void OnTapjoyAdSDKInfoActiveChanged(AdSDKInfo info)
        {
        }

        private void OnWZAdSDKInfoActiveChanged(AdSDKInfo info)
        {
        }

    }
}
