/*
 * Rewarded-video provider for Chance. Its readiness is set by a video-cached handler that also
 * notifies AdManager. The show handler reports either a showing or a failed finish. The query and
 * finished handlers have empty bodies. ShowVideo returns the Chance SDK enum value without
 * touching the ready flag.
 */
using UnityEngine;

namespace PELTARO
{
	public class ChanceAdProvider : AdProvider, IAdProviderVideo
	{
		private static ChanceAdProvider mInst;
		private bool mInited = false;
        public override string SDKInfoName
        {
            get { return "ChanceAdSDKInfo"; }
        }

        public ChanceAdProvider() : base () {
        }
		
		public static ChanceAdProvider Inst
		{
			get
			{
				if (mInst == null)
				{
					mInst = new ChanceAdProvider();
				}
				return mInst;
			}
		}

        public override string ProviderName
        {
            get
            {
                return "Chance";
            }
        }

        public override void Init()
		{
		}

        private AdTimer m_loadtimer = new AdTimer(5f, true);
        private void onVideoQueryEvent(string info) {
        }
        /// <summary>
        /// AdManager is notified before mIsVideoReady is set. So a call to IsVideoReady made during
        /// OnVideoLoaded still returns false.
        /// </summary>
        private void onVideoCachedEvent() {
            SingletonMonoBehaviourClass<AdManager>.instance.OnVideoLoaded();
            mIsVideoReady = true;
        }
        /// <summary>
        /// A failed show is reported as an unsuccessful finish rather than as a showing.
        /// </summary>
        void onVideoShowEvent(bool success) {
            if (success)
            {
                SingletonMonoBehaviourClass<AdManager>.instance.OnVideoShowing(ProviderName);
            }
            else
            {
                SingletonMonoBehaviourClass<AdManager>.instance.OnVideoFinish(new AdFinishResult(false, ProviderName));
            }
        }
        private void onVideoFinishedEvent(bool succeed) {
        }
        #region IAdProviderVideo implementation
        private bool mIsVideoReady = false;
        /// <summary>
        /// Placement is ignored. Within this class the flag is only ever set to true, never
        /// cleared.
        /// </summary>
        public bool IsVideoReady(string placement)
        {
            return mIsVideoReady;
        }

        public AdSDKEnum ShowVideo(string placement)
        {
            return AdSDKEnum.ChanceAdSDKInfo;
        }

        #endregion
    }

}
