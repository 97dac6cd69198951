/*
 * Rewarded-video provider for AppLovin that turns event strings into AdManager notifications.
 * ProcessApplovinEvent matches substrings of each event and tracks readiness in
 * m_rewardVideoReady. It reports load, show, finish and click to the AdManager singleton.
 * IsVideoReady reads that flag, and ShowVideo just returns the AppLovin SDK enum value.
 */
using System;
using UnityEngine;

namespace PELTARO
{
    public class ApplovinProvider : AdProvider, IAdProviderVideo
    {
        private static ApplovinProvider mInst;
        private bool mInited = false;
        private bool m_inited;
        public override string SDKInfoName
        {
            get { return "ApplovinAdSDKInfo"; }
        }

        public static ApplovinProvider Inst
        {
            get
            {
                if (mInst == null)
                {
                    mInst = new ApplovinProvider();
                }
                return mInst;
            }
        }

        public override string ProviderName
        {
            get
            {
                return "Applovin";
            }
        }

        public override void Init()
        {
        }

        private AdTimer m_loadtimer = new AdTimer(5f, true);

        private bool m_rewardVideoReady;
        /// <summary>
        /// Branches are tested in order with Contains, so the first match wins. For example, an
        /// event containing both DISPLAYEDREWARDED and CLICKED is handled as a showing, not a
        /// click. A load failure matches its own branch and changes nothing. A null event string
        /// throws.
        /// </summary>
        public void ProcessApplovinEvent(string events)
        {
            if (events.Contains("LOADEDREWARDED"))
            {
                m_rewardVideoReady = true;
                SingletonMonoBehaviourClass<AdManager>.instance.OnVideoLoaded();
            }
            else if (events.Contains("LOADREWARDEDFAILED"))
            {

            }
            else if (events.Contains("HIDDENREWARDED"))
            {
                // A hidden rewarded ad counts as a completed view. The ready flag is cleared only
                // after OnVideoFinish returns.
                SingletonMonoBehaviourClass<AdManager>.instance.OnVideoFinish(new AdFinishResult(true, ProviderName));
                m_rewardVideoReady = false;
            }
            else if (events.Contains("DISPLAYEDREWARDED"))
            {
                SingletonMonoBehaviourClass<AdManager>.instance.OnVideoShowing(ProviderName);
            }
            else if (events.Contains("USERCLOSEDEARLY"))
            {
                // An early close reports an unfinished view but leaves m_rewardVideoReady as it
                // was.
                SingletonMonoBehaviourClass<AdManager>.instance.OnVideoFinish(new AdFinishResult(false, ProviderName));
            }
            else if (events.Contains("CLICKED"))
            {
                SingletonMonoBehaviourClass<AdManager>.instance.OnVideoClick(ProviderName);
            }
        }

        #region IAdProviderVideo implementation

        public bool IsVideoReady(string placement)
        {
            // Placement is ignored, so one flag covers every placement.
            return m_rewardVideoReady;
        }

        public AdSDKEnum ShowVideo(string placement)
        {
            return AdSDKEnum.ApplovinAdSDKInfo;
        }
        #endregion
    }
}
