/*
 * Chooses which ad provider shows a rewarded video, interstitial or wall ad, and keeps the
 * readiness and showing state around those shows. Init builds the provider list from AdManager's
 * SDK infos, skipping banned ones, then applies any stored remote priority through Reorder.
 * Reorder turns tier lists of weights into each provider's per-layer order map. Readiness checks
 * scan enabled providers and cache a ready flag until a show of that format clears it. Each Show
 * method collects ready providers, walks the layers in order and makes a weighted random pick in
 * the first layer that has positive weights, falling back to a uniform pick among all ready
 * providers. Video also tries a first-impression tier first and holds a showing flag until a timed
 * Invoke clears it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace PELTARO
{
    public class AdDispatcher : SingletonMonoBehaviourClass<AdDispatcher>
    {
        /// <summary>
        /// Guards Init. InitAdProviders appends to mAdProvider, so a second run would add every
        /// provider twice and skew the cumulative weight rolls.
        /// </summary>
        bool mInited = false;
        List<AdProvider> mAdProvider = new List<AdProvider>();
        /// <summary>
        /// Set by _showVideo and cleared by _playVideoTimeout or through IsShowing. While it is
        /// true, IsVideoReady reports "isShowing" and ShowVideo refuses to start another video.
        /// </summary>
        bool mIsShowingAd = false;
        public bool IsShowing { get { return mIsShowingAd; } set { mIsShowingAd = value; } }
        /// <summary>
        /// Cached readiness per format. A scan sets the flag when it finds one ready provider, and
        /// only the matching _showX clears it. While it is set, the IsXReady methods return true
        /// without asking providers again.
        /// </summary>
        bool mIsVideoReady = false;
        bool mIsInterstitialReady = false;
        bool mIsWallReady = false;

        /// <summary>
        /// Number of priority layers each ShowX walks, set by Reorder to the tier count of that
        /// format. With the default of 1, only layer 0 of each provider's order map is consulted.
        /// </summary>
        int mVideoLayer = 1;
        int mInterstitialLayer = 1;
        int mWallLayer = 1;
        /// <summary>
        /// Master video switch. RefreshNetworkSettings overwrites it from mWifiEnable or
        /// mCarrierEnable on every parameterless IsVideoReady call, and SetCarrierEnable sets it
        /// directly.
        /// </summary>
        bool mVideoEnabe = true;
        bool mInterstitialEnable = true;
        bool mWallEnable = true;

        public bool mCarrierEnable = true;
        public bool mWifiEnable = true;

        /// <summary>
        /// SDK names matched against AdSDKInfo.Name in InitAdProviders and against each provider's
        /// SDKInfoName in SetBannedADSDKs.
        /// </summary>
        List<string> m_bannedAD = new List<string>();

        /// <summary>
        /// Seconds after a video show before _playVideoTimeout clears the showing flag.
        /// </summary>
        float m_playTimeout = 30f;

        public List<AdProvider> Providers { get { return mAdProvider; } }

        /// <summary>
        /// First-impression state: ShowVideo uses the tier at m_firstImpressionTierIndex while the
        /// feature is enabled and not yet used up. SetFirstImpressionUsed advances the index.
        /// </summary>
        bool m_firstImpressionEnable = false;
        bool m_firstImpressionUsed = false;
        int m_firstImpressionTierIndex = 0;

        List<AdManager.ADOrderTier> m_firstImpressionTiers;

        public void Init()
        {
            // Providers must exist before CheckRemoteReorder, because Reorder writes order maps
            // onto mAdProvider entries. A priority order stored before Init is applied here.
            if (mInited)
                return;
            InitAdProviders();
            CheckRemoteReorder();
            mInited = true;
        }

        /// <summary>
        /// Replaces both values unconditionally. A null tier list makes ShowVideo skip the
        /// first-impression step.
        /// </summary>
        public void SetFirstImpressionInfo(bool fpenable, List<AdManager.ADOrderTier> impressionTiers)
        {
            m_firstImpressionEnable = fpenable;
            m_firstImpressionTiers = impressionTiers;
        }

        /// <summary>
        /// Advances one tier per call and marks the feature used once the index reaches the tier
        /// count. With 2 tiers: index 0 becomes 1 (still active), then 2 (2 &lt;= 2, used).
        /// </summary>
        public void SetFirstImpressionUsed()
        {
            if (m_firstImpressionUsed)
                return;
            m_firstImpressionTierIndex++;
            if (m_firstImpressionTiers != null && m_firstImpressionTiers.Count <= m_firstImpressionTierIndex)
                m_firstImpressionUsed = true;
        }

        public void SetPlayTimeOut(float timeout)
        {
            m_playTimeout = timeout;
        }

        /// <summary>
        /// Replaces the stored list and turns off all three formats on already-built providers
        /// whose SDKInfoName is listed. This method only disables; Reorder can later turn
        /// interstitial or wall back on for providers it names.
        /// </summary>
        public void SetBannedADSDKs(List<string> bannedSDK)
        {
            m_bannedAD = bannedSDK;
            if (mAdProvider != null && mAdProvider.Count > 0)
            {
                foreach (var provider in mAdProvider)
                {
                    if (bannedSDK.Contains(provider.SDKInfoName))
                    {
                        provider.SetVideoEnable(false);
                        provider.InterstitialEnable = false;
                        provider.WallEnable = false;
                    }
                }
            }
        }

        private List<AdManager.ADOrderTier> m_priorityOrder;
        /// <summary>
        /// A null order is ignored, so the previous order stays. Otherwise it is applied at once.
        /// Before Init, the loop in Reorder has no providers to update, and Init applies the order
        /// again.
        /// </summary>
        public void SetRemoteConfigPriorityOrder(List<AdManager.ADOrderTier> priorityOrder)
        {
            if (priorityOrder == null)
                return;
            m_priorityOrder = priorityOrder;
            CheckRemoteReorder();
        }

        /// <summary>
        /// Converts the stored tiers into a single "Video" entry for Reorder and drops non-positive
        /// weights. For example, tiers [{A:5, B:0}, {B:3}] become [{A:5}, {B:3}]. Interstitial and
        /// wall orders are left untouched. A parse exception is reported and swallowed, which keeps
        /// the previous video orders.
        /// </summary>
        public void CheckRemoteReorder()
        {
            // priority dictonary to Reorder()
            if (m_priorityOrder == null || m_priorityOrder.Count == 0)
                return;

            try
            {
                Dictionary<string, List<Dictionary<string, int>>> extpriority = new Dictionary<string, List<Dictionary<string, int>>>();

                var videoPriority = new List<Dictionary<string, int>>();

                foreach (var order in m_priorityOrder)
                {
                    var adTier = new Dictionary<string, int>();
                    foreach (var pair in order.Priority)
                    {
                        if (pair.Value > 0)
                        {
                            adTier.Add(pair.Key, pair.Value);
                        }
                    }
                    videoPriority.Add(adTier);
                }

                extpriority.Add("Video", videoPriority);

                Reorder(extpriority);
            }
            catch (System.Exception e)
            {
                PELTAROFramework.ReportException("AdManager-Parse Remote Reorder failed", e);
            }
        }

        /// <summary>
        /// Only this overload refreshes network settings. The out overload, which ShowVideo uses,
        /// works with whatever mVideoEnabe holds from the last refresh or from SetCarrierEnable.
        /// </summary>
        public bool IsVideoReady(string placement = null)
        {
            RefreshNetworkSettings();
            string s = string.Empty;
            return IsVideoReady(out s, placement);
        }

        /// <summary>
        /// Returns early with a reason in info: "notEnabled", "isShowing" or "providerNull". Info
        /// stays empty when the scan finds no ready provider. The cached flag is tested before the
        /// showing check, but _showVideo clears it, so it cannot carry over into a show.
        /// </summary>
        public bool IsVideoReady(out string info, string placement = null)
        {
            info = string.Empty;
            if (mIsVideoReady && mVideoEnabe)
                return true;

            if (!mVideoEnabe)
            {
                info = "notEnabled";
                return false;
            }
            if (mIsShowingAd)
            {
                info = "isShowing";
                return false;
            }

            if (mAdProvider == null)
            {
                info = "providerNull";
                return false;
            }

            foreach (var adprovider in mAdProvider)
            {
                var videoAdProvider = adprovider as IAdProviderVideo;
                if (videoAdProvider == null)
                    continue;
                if (!adprovider.VideoEnable)
                {
                    continue;
                }
                // The scan stops at the first ready provider in list order. The cached flag is not
                // rechecked later, so it stays true until the next video show.
                if (videoAdProvider.IsVideoReady(placement))
                {
                    mIsVideoReady = true;
                    break;
                }
            }

            if (mIsVideoReady)
                return true;

            return false;
        }
        /// <summary>
        /// Unlike video, the cached flag is checked before mInterstitialEnable. A flag set before
        /// the switch was turned off still reports ready.
        /// </summary>
        public bool IsInterstitialReady(string placement = null)
        {
            if (mIsInterstitialReady)
                return true;

            if (!mInterstitialEnable)
            {
                return false;
            }

            if (mAdProvider == null)
            {
                return false;
            }

            foreach (var adprovider in mAdProvider)
            {
                if (!adprovider.InterstitialEnable)
                {
                    continue;
                }

                var insAdProvider = adprovider as IAdProviderInterstitial;
                if (insAdProvider == null)
                    continue;

                if (insAdProvider.IsInterstitialReady(placement))
                {
                    mIsInterstitialReady = true;
                    // OnInterstitialLoaded fires only when a scan turns the flag from false to
                    // true. Later calls return early and do not fire it again.
                    AdManager.instance.OnInterstitialLoaded();
                    break;
                }
            }

            if (mIsInterstitialReady)
                return true;

            return false;
        }

        /// <summary>
        /// Wraps ShowVideo's played flag and its returned string (a provider name or a reason) into
        /// an ADShowInfo.
        /// </summary>
        public ADShowInfo ShowVideoWithExtraInfo(string placement = null)
        {
            var played = true;
            string provider = ShowVideo(out played, placement);
            return new ADShowInfo(played, provider);
        }

        /// <summary>
        /// Identity mapping, for when the dictionary is keyed by the items themselves.
        /// </summary>
        public static T PriorityRoll<T>(Dictionary<T, int> dic, List<T> avail) where T : class
        {
            return PriorityRoll<T, T>(dic, avail, a => a);
        }

        /// <summary>
        /// Builds cumulative weights over the avail items that have a key in dic, in avail order.
        /// For example, avail [A, B, C] and dic {A:2, C:3} give items [A, C], weightArr [0, 2, 5]
        /// and total 5. A float roll below 2 picks A, and a roll from 2 up to 5 picks C. The method
        /// returns null when the weights sum to 0 or when the roll lands in no interval.
        /// </summary>
        public static U PriorityRoll<T, U>(Dictionary<T, int> dic, List<U> avail, System.Func<U, T> mapping)
            where U : class
        {
            int total = 0;

            var items = new List<U>();
            var weightArr = new List<int>();

            weightArr.Add(0);
            foreach (var item in avail)
            {
                var key = mapping(item);
                if (dic.ContainsKey(mapping(item)))
                {
                    total += dic[key];
                    weightArr.Add(total);
                    items.Add(item);
                }
            }

            if (total == 0)
                return null;

            if (items.Count == 1)
                return items[0];

            // Roll
            float roll = UnityEngine.Random.Range(0, (float) (total));
            for (int i = 0; i < weightArr.Count - 1; i++)
            {
                if (roll >= weightArr[i] && roll < weightArr[i + 1])
                {
                    return items[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Tries levels 0 to maxlevel-1 and stops at the first level where some avail name has a
        /// positive weight there. Every avail name must be a key in priority, or the lookup throws.
        /// The int overload of Random.Range excludes levelmax, so the last item is reached by the
        /// final return. level is set to the winning level, or to -1 when no level has weight.
        /// </summary>
        public static string LegacyPriorityRoll(int maxlevel, Dictionary<string, Dictionary<int, int>> priority, List<string> avail, out int level)
        {
            level = 0;
            for (int i = 0; i < maxlevel; i++)
            {
                level = i;
                var items = new List<string>();
                var weightArr = new List<int>();
                weightArr.Add(0);

                int levelmax = 0;

                foreach (string str in avail)
                {
                    if (priority[str].ContainsKey(i))
                    {
                        int val = priority[str][i];
                        if (val > 0)
                        {
                            items.Add(str);
                            levelmax += val;
                            weightArr.Add(levelmax);
                        }
                    }
                }

                if (items.Count > 0)
                {
                    if (items.Count == 1)
                        return items[0];

                    // Roll
                    float roll = UnityEngine.Random.Range(0, levelmax);
                    for (int j = 0; j < items.Count - 1; j++)
                    {
                        if (roll >= weightArr[j] && roll < weightArr[j + 1])
                        {
                            return items[j];
                        }
                    }
                    return items[items.Count - 1];
                }
            }
            level = -1;
            return null;
        }

        /// <summary>
        /// Discards the played flag and keeps only the provider name or the reason string.
        /// </summary>
        public string ShowVideo(string placement = null)
        {
            var played = true;
            return ShowVideo(out played, placement);
        }

        /// <summary>
        /// Returns the chosen provider's name, or a reason string with played set to false. The
        /// checks after the readiness call repeat its own early exits.
        /// </summary>
        public string ShowVideo(out bool played, string placement = null)
        {
            played = true;
            string info = string.Empty;
            if (!instance.IsVideoReady(out info, placement))
            {
                played = false;
                return info;
            }

            if (!mVideoEnabe)
            {
                played = false;
                return "notEnabled";
            }

            if (mIsShowingAd)
            {
                played = false;
                return "isShowingAd";
            }

            // Only providers that are enabled, implement video and report ready at this moment go
            // into the rolls. Each one checked also sends a fill-rate event.
            List<AdProvider> availProviders = new List<AdProvider>();

            foreach (var adprovider in mAdProvider)
            {
                if (!adprovider.VideoEnable)
                    continue;
                var videoAdProvider = adprovider as IAdProviderVideo;
                if (videoAdProvider == null)
                    continue;
                var ready = videoAdProvider.IsVideoReady(placement);
                AdAnalysis.EventReportFillRate(adprovider.ProviderName, ready); // 上报相当于 enabled 的 provider 的 fillrate
                if (ready)
                    availProviders.Add(adprovider);
            }

            // Uses the current first-impression tier, matched by SDKInfoName. The index is not
            // advanced here, so the same tier applies until SetFirstImpressionUsed is called. A
            // null roll falls through to the normal layers.
            if (m_firstImpressionEnable && !m_firstImpressionUsed && m_firstImpressionTiers != null && m_firstImpressionTierIndex < m_firstImpressionTiers.Count)
            {
                var tier = m_firstImpressionTiers[m_firstImpressionTierIndex];
                AdProvider fpresultProvider = PriorityRoll(tier.Priority, availProviders, p => p.SDKInfoName );
                if (fpresultProvider != null)
                {
                    var provider = fpresultProvider as IAdProviderVideo;
                    if (provider != null)
                    {
                        _showVideo(provider, placement);

                        return fpresultProvider.ProviderName;
                    }
                }
            }

            // Walks layers in order and picks from the first one in which any ready provider has a
            // positive weight. With an empty priority list, mVideoLayer is 0 and the code goes
            // straight to the fallback.
            for (int i = 0; i < mVideoLayer; ++i)
            {
                List<AdProvider> cache = new List<AdProvider>();

                List<int> weightArr = new List<int>();
                weightArr.Add(0);
                int total = 0;

                foreach (var videoprovider in availProviders)
                {
                    // VideoOrder maps a layer index to a weight. A provider with no entry or a
                    // non-positive weight at this layer sits the layer out.
                    if (videoprovider.VideoOrder.ContainsKey(i))
                    {
                        int val = videoprovider.VideoOrder[i];
                        if (val > 0)
                        {
                            cache.Add(videoprovider);
                            total += val;
                            weightArr.Add(total);
                        }
                    }
                }

                if (cache.Count > 0)
                {
                    if (cache.Count == 1)
                    {
                        var provider = cache[0] as IAdProviderVideo;
                        _showVideo(provider, placement);
                        return cache[0].ProviderName;
                    }
                    else
                    {
                        // The int overload of Random.Range excludes total, so roll is 0 to
                        // total-1. With A:3 and B:2, weightArr is [0, 3, 5]: rolls 0 to 2 pick A
                        // in the loop, and rolls 3 and 4 fall through to the last provider, B.
                        float roll = UnityEngine.Random.Range(0, total);
                        for (int j = 0; j < cache.Count - 1; j++)
                        {
                            if (roll >= weightArr[j] && roll < weightArr[j + 1])
                            {
                                var provider = cache[j] as IAdProviderVideo;
                                _showVideo(provider, placement);
                                return cache[j].ProviderName;
                            }
                        }
                        var lastprovider = cache[cache.Count - 1] as IAdProviderVideo;
                        _showVideo(lastprovider, placement);
                        return cache[cache.Count - 1].ProviderName;
                    }
                }
            }

            // Reached when no layer gave a positive-weight ready provider, for example after
            // Reorder cleared every VideoOrder.
            AdAnalysis.EventPrioritySelectFailed();

            // With nothing ready, the cached flag is reset so the next IsVideoReady rescans.
            if (availProviders.Count == 0)
            {
                Debug.Log("no ad available");
                mIsVideoReady = false;
                played = false;
                return "noAd";
            }
            else
            {
                // The int overload of Random.Range excludes Count, so index is always a valid
                // position.
                int index = UnityEngine.Random.Range(0, availProviders.Count);
                var provider = availProviders[index] as IAdProviderVideo;
                if (provider == null)
                {
                    Debug.Log("no ad available:random roll null " + availProviders.Count + " " + index );
                    mIsVideoReady = false;
                    played = false;
                    return "noAd";
                }
                _showVideo(provider, placement);
                return availProviders[index].ProviderName;
            }
        }

        /// <summary>
        /// Runs m_playTimeout seconds after a show, whether or not the ad has finished. The
        /// IsShowing setter can clear the flag earlier.
        /// </summary>
        void _playVideoTimeout()
        {
            mIsShowingAd = false;
        }

        /// <summary>
        /// Invoke finds the timeout method by its string name, so renaming _playVideoTimeout
        /// silently stops the flag from being cleared. Each show schedules its own timeout.
        /// </summary>
        void _showVideo(IAdProviderVideo provider, string tag = null)
        {
            provider.ShowVideo(tag);
            mIsShowingAd = true;
            mIsVideoReady = false;
            Invoke("_playVideoTimeout", m_playTimeout);
        }

        /// <summary>
        /// Unlike video, this has no showing check, no cached-flag check and no first-impression
        /// step. It returns an empty string when interstitials are disabled or none is ready.
        /// </summary>
        public string ShowInterstitial(string placement = null)
        {
            if (!mInterstitialEnable)
            {
                return string.Empty;
            }

            List<AdProvider> availInterstitialProviders = new List<AdProvider>();

            foreach (var adprovider in mAdProvider)
            {
                if (!adprovider.InterstitialEnable)
                    continue;
                var insprovider = adprovider as IAdProviderInterstitial;
                if (insprovider == null)
                    continue;
                if (insprovider.IsInterstitialReady(placement))
                {
                    availInterstitialProviders.Add(adprovider);
                }
            }
            // Same layered weighted roll as video, using InterstitialOrder. mInterstitialLayer
            // changes only when Reorder receives an "Interstitial" entry, which CheckRemoteReorder
            // never builds.
            for (int i = 0; i < mInterstitialLayer; ++i)
            {
                List<AdProvider> cache = new List<AdProvider>();

                List<int> weightArr = new List<int>();
                weightArr.Add(0);
                int total = 0;

                foreach (var insprovider in availInterstitialProviders)
                {
                    if (insprovider.InterstitialOrder.ContainsKey(i))
                    {
                        int val = insprovider.InterstitialOrder[i];
                        if (val > 0)
                        {
                            cache.Add(insprovider);
                            total += val;
                            weightArr.Add(total);
                        }
                    }
                }

                if (cache.Count > 0)
                {
                    if (cache.Count == 1)
                    {
                        var provider = cache[0] as IAdProviderInterstitial;
                        _showInterstitial(provider, placement);
                        return cache[0].ProviderName;
                    }
                    else
                    {
                        float roll = UnityEngine.Random.Range(0, total);
                        for (int j = 0; j < cache.Count - 1; j++)
                        {
                            if (roll >= weightArr[j] && roll < weightArr[j + 1])
                            {
                                var provider = cache[j] as IAdProviderInterstitial;
                                _showInterstitial(provider, placement);
                                return cache[j].ProviderName;
                            }
                        }
                        var lastprovider = cache[cache.Count - 1] as IAdProviderInterstitial;
                        _showInterstitial(lastprovider, placement);
                        return cache[cache.Count - 1].ProviderName;
                    }
                }
            }

            // Uniform fallback among ready providers. Unlike video, no PrioritySelectFailed event
            // is sent.
            if (availInterstitialProviders.Count == 0)
            {
                return string.Empty;
            }

            {
                int index = UnityEngine.Random.Range(0, availInterstitialProviders.Count);
                var provider = availInterstitialProviders[index] as IAdProviderInterstitial;
                _showInterstitial(provider, placement);
                return availInterstitialProviders[index].ProviderName;
            }
        }

        /// <summary>
        /// Clearing the cache makes the next IsInterstitialReady rescan providers and fire
        /// OnInterstitialLoaded again when one is ready.
        /// </summary>
        void _showInterstitial(IAdProviderInterstitial provider, string tag = null)
        {
            provider.ShowInterstitial(tag);
            mIsInterstitialReady = false;
        }

        /// <summary>
        /// Unlike interstitial, the enable switch is checked before the cached flag, so a disabled
        /// wall reports not ready even when cached.
        /// </summary>
        public bool IsWallReady(string placement = null)
        {
            if (!mWallEnable)
            {
                return false;
            }

            if (mIsWallReady)
                return true;

            if (mAdProvider == null)
            {
                return false;
            }

            foreach (var adprovider in mAdProvider)
            {
                if (!adprovider.WallEnable)
                {
                    continue;
                }

                var wallAdProvider = adprovider as IAdProviderWall;
                if (wallAdProvider == null)
                    continue;
                if (wallAdProvider.IsWallReady(placement))
                {
                    mIsWallReady = true;
                    // Fires only when a scan turns the flag from false to true.
                    AdManager.instance.OnWallLoaded();
                    break;
                }
            }
            if (mIsWallReady)
                return true;

            return false;
        }

        /// <summary>
        /// Same selection as ShowInterstitial, with WallOrder and mWallLayer. It returns an empty
        /// string when walls are disabled or none is ready.
        /// </summary>
        public string ShowWall(string placement = null)
        {
            if (!mWallEnable)
            {
                return string.Empty;
            }

            List<AdProvider> availWallProviders = new List<AdProvider>();

            foreach (var adprovider in mAdProvider)
            {
                if (!adprovider.WallEnable)
                    continue;
                var wallprovider = adprovider as IAdProviderWall;
                if (wallprovider == null)
                    continue;
                if (wallprovider.IsWallReady(placement))
                {
                    availWallProviders.Add(adprovider);
                }
            }
            for (int i = 0; i < mWallLayer; ++i)
            {
                List<AdProvider> cache = new List<AdProvider>();

                List<int> weightArr = new List<int>();
                weightArr.Add(0);
                int total = 0;

                foreach (var wallprovider in availWallProviders)
                {
                    if (wallprovider.WallOrder.ContainsKey(i))
                    {
                        int val = wallprovider.WallOrder[i];
                        if (val > 0)
                        {
                            cache.Add(wallprovider);
                            total += val;
                            weightArr.Add(total);
                        }
                    }
                }

                if (cache.Count > 0)
                {
                    if (cache.Count == 1)
                    {
                        var provider = cache[0] as IAdProviderWall;
                        _showWall(provider, placement);
                        return cache[0].ProviderName;
                    }
                    else
                    {
                        float roll = UnityEngine.Random.Range(0, total);
                        for (int j = 0; j < cache.Count - 1; j++)
                        {
                            if (roll >= weightArr[j] && roll < weightArr[j + 1])
                            {
                                var provider = cache[j] as IAdProviderWall;
                                _showWall(provider, placement);
                                return cache[j].ProviderName;
                            }
                        }
                        var lastprovider = cache[cache.Count - 1] as IAdProviderWall;
                        _showWall(lastprovider, placement);
                        return cache[cache.Count - 1].ProviderName;
                    }
                }
            }

            if (availWallProviders.Count == 0)
            {
                return string.Empty;
            }

            {
                int index = UnityEngine.Random.Range(0, availWallProviders.Count);
                var provider = availWallProviders[index] as IAdProviderWall;
                _showWall(provider, placement);
                return availWallProviders[index].ProviderName;
            }
        }

        /// <summary>
        /// The last wall shown. WallSpendCurrency and WallGetReward go to it, and it stays set
        /// after the show.
        /// </summary>
        IAdProviderWall m_currentWall = null;

        void _showWall(IAdProviderWall provider, string tag = null)
        {
            m_currentWall = provider;
            provider.ShowWall(tag);
            mIsWallReady = false;
        }

        /// <summary>
        /// Does nothing before any wall has been shown.
        /// </summary>
        public void WallSpendCurrency(int num)
        {
            if (m_currentWall != null)
                m_currentWall.SpendCurrency(num);
        }

        public void WallGetReward()
        {
            if (m_currentWall != null)
                m_currentWall.GetWallReward();
        }

        /// <summary>
        /// Provider order follows the SDK info order. That order decides which provider a readiness
        /// scan finds first and the order of the cumulative weights in each roll.
        /// </summary>
        void InitAdProviders()
        {
            List<AdSDKInfo> SDKInfos = AdManager.instance.GetCurrentSDKInfos();

            foreach (var sdkinfo in SDKInfos)
            {
                if (sdkinfo.IsActive)
                {
                    // check in banned ad list

                    if (m_bannedAD != null && m_bannedAD.Contains(sdkinfo.Name))
                    {
                        sdkinfo.IsActive = false;
                        continue;
                    }

                    var provider = sdkinfo.GetProvider();

                    if (provider != null)
                    {
                        // A provider whose Init throws is logged and reported but not added, so it
                        // takes part in no dispatch.
                        try
                        {
                            provider.Init();
                            mAdProvider.Add(provider);
                        }
                        catch (System.Exception e)
                        {
                            Debug.Log("AdManager Init provider " + sdkinfo + " exception:" + e.Message + " " + e.StackTrace);
                            PELTAROFramework.ReportException("AdInitProviderFailed", e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// First-impression settings are always replaced, even with a null list. Banned providers
        /// and priority order apply only when non-empty, so empty lists keep the previous values.
        /// The ban is applied before the priority order.
        /// </summary>
        public void ApplyConfig(bool firstImpression, List<AdManager.ADOrderTier> firstImpressionTier,
                                List<string> bannedProviders, 
                                List<AdManager.ADOrderTier> PriorityOrder, string region, string configid = "0")
        {
            instance.SetFirstImpressionInfo(firstImpression, firstImpressionTier);

            if (bannedProviders != null && bannedProviders.Count > 0)
            {
                instance.SetBannedADSDKs(bannedProviders);
            }

            if (PriorityOrder != null && PriorityOrder.Count > 0)
                instance.SetRemoteConfigPriorityOrder(PriorityOrder);
        }

        /// <summary>
        /// LAN or Wi-Fi reachability uses mWifiEnable and carrier data uses mCarrierEnable. With no
        /// reachability, video is turned off. The result overwrites the video value set by
        /// SetCarrierEnable.
        /// </summary>
        public void RefreshNetworkSettings()
        {
            if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                mVideoEnabe = mWifiEnable;
            }
            else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                mVideoEnabe = mCarrierEnable;
            }
            else
            {
                mVideoEnabe = false;
            }
        }

        /// <summary>
        /// The video part lasts only until the next RefreshNetworkSettings, which parameterless
        /// IsVideoReady calls each time.
        /// </summary>
        public void SetCarrierEnable(bool insterstitial, bool video, bool wall)
        {
            mInterstitialEnable = insterstitial;
            mVideoEnabe = video;
            mWallEnable = wall;
        }

        //priority: dictionary<adtype, list<dict<adnetworkname,weight>>>
        public void Reorder(Dictionary<string, List<Dictionary<string, int>>> priority)
        {
            List<Dictionary<string, int>> videopriorityList = priority.ContainsKey("Video") ? priority["Video"] : null;
            if (videopriorityList != null)
            {
                Dictionary<string, Dictionary<int, int>> videopriority = new Dictionary<string, Dictionary<int, int>>();

                int layer = videopriorityList.Count;
                mVideoLayer = layer;

                int index = 0;
                foreach (Dictionary<string, int> tier in videopriorityList)
                {
                    foreach (KeyValuePair<string, int> item in tier)
                    {
                        // A name enters the map only when its first appearance has a positive
                        // weight. Once it is in, later non-positive weights are still written for
                        // their layer.
                        if (!videopriority.ContainsKey(item.Key))
                        {
                            if (item.Value > 0)
                            {
                                var line = new Dictionary<int, int>();
                                for (int i = 0; i < layer; ++i)
                                    line.Add(i, 0);
                                videopriority.Add(item.Key, line);
                            }
                            else
                                continue;
                        }
                        if (videopriority.ContainsKey(item.Key))
                        {
                            // index is always below layer, so the key was created by the
                            // zero-filled line above.
                            videopriority[item.Key][index] = item.Value;
                        }
                    }
                    ++index;
                }

                foreach (var item in mAdProvider)
                {
                    // Video orders match by ProviderName first, then by SDKInfoName. Interstitial
                    // and wall orders below match by ProviderName only.
                    if (videopriority.ContainsKey(item.ProviderName))
                    {
                        item.VideoOrder = videopriority[item.ProviderName];
                    }
                    else if (videopriority.ContainsKey(item.SDKInfoName))
                    {
                        item.VideoOrder = videopriority[item.SDKInfoName];
                    }
                    else
                    {
                        // A provider not named keeps an empty order map. It joins no layer and can
                        // only be picked by the uniform fallback.
                        item.VideoOrder.Clear();
                    }
                }
            }

            List<Dictionary<string, int>> interstitialpriorityList = priority.ContainsKey("Interstitial") ? priority["Interstitial"] : null;
            if (interstitialpriorityList != null)
            {
                Dictionary<string, Dictionary<int, int>> interstitialpriority = new Dictionary<string, Dictionary<int, int>>();

                int layer = interstitialpriorityList.Count;
                mInterstitialLayer = layer;

                int index = 0;
                foreach (Dictionary<string, int> tier in interstitialpriorityList)
                {
                    foreach (KeyValuePair<string, int> item in tier)
                    {
                        if (!interstitialpriority.ContainsKey(item.Key))
                        {
                            if (item.Value > 0)
                            {
                                var line = new Dictionary<int, int>();
                                for (int i = 0; i < layer; ++i)
                                    line.Add(i, 0);
                                interstitialpriority.Add(item.Key, line);
                            }
                            else
                                continue;
                        }
                        if (interstitialpriority.ContainsKey(item.Key))
                        {
                            interstitialpriority[item.Key][index] = item.Value;
                        }
                    }
                    ++index;
                }

                foreach (var item in mAdProvider)
                {
                    if (interstitialpriority.ContainsKey(item.ProviderName))
                    {
                        item.InterstitialOrder = interstitialpriority[item.ProviderName];
                        // Reorder also switches interstitials on for named providers and off for
                        // the rest, overriding earlier SetBannedADSDKs or SetCarrierEnable choices
                        // per provider.
                        item.InterstitialEnable = true;
                    }
                    else
                    {
                        item.InterstitialOrder.Clear();
                        item.InterstitialEnable = false;
                    }
                }
            }

            List<Dictionary<string, int>> wallpriorityList = priority.ContainsKey("Wall") ? priority["Wall"] : null;
            if (wallpriorityList != null)
            {
                Dictionary<string, Dictionary<int, int>> wallpriority = new Dictionary<string, Dictionary<int, int>>();

                int layer = wallpriorityList.Count;
                mWallLayer = layer;

                int index = 0;
                foreach (Dictionary<string, int> tier in wallpriorityList)
                {
                    foreach (KeyValuePair<string, int> item in tier)
                    {
                        if (!wallpriority.ContainsKey(item.Key))
                        {
                            if (item.Value > 0)
                            {
                                var line = new Dictionary<int, int>();
                                for (int i = 0; i < layer; ++i)
                                    line.Add(i, 0);
                                wallpriority.Add(item.Key, line);
                            }
                            else
                                continue;
                        }
                        if (wallpriority.ContainsKey(item.Key))
                        {
                            wallpriority[item.Key][index] = item.Value;
                        }
                    }
                    ++index;
                }

                foreach (var item in mAdProvider)
                {
                    if (wallpriority.ContainsKey(item.ProviderName))
                    {
                        item.WallOrder = wallpriority[item.ProviderName];
                        // Wall enable is toggled per provider in the same way as interstitial.
                        item.WallEnable = true;
                    }
                    else
                    {
                        item.WallOrder.Clear();
                        item.WallEnable = false;
                    }
                }
            }
        }
    }
}
