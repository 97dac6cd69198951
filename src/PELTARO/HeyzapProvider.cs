/*
 * Rewarded-video provider for Heyzap. IsVideoReady always returns false, and ShowVideo just
 * returns the Heyzap SDK enum value. IncentivizedAdListener turns incentivized result states into
 * AdManager finish reports. Each report is tagged with the provider name and
 * m_networkShowingVideo.
 */
using UnityEngine;

namespace PELTARO
{
	public class HeyzapProvider : AdProvider, IAdProviderVideo
	{
		private static HeyzapProvider mInst;
        private bool mInited = false;
        
        public override string SDKInfoName
        {
            get { return "HeyzapAdSDKInfo"; }
        }

		public static HeyzapProvider Inst
		{
			get
			{
				if (mInst == null)
				{
					mInst = new HeyzapProvider();
				}
				return mInst;
			}
		}

        public override string ProviderName
        {
            get
            {
                return "Heyzap";
            }
        }

        public override void Init()
		{
		}

		private void NetworkCallbackListener(string network, string callback)
		{
		}
		
		#region IAdProviderVideo implementation
		
		private string m_networkShowingVideo = string.Empty;
		
		
		public bool IsVideoReady(string placement)
		{
            return false;
		}
		
		public AdSDKEnum ShowVideo(string placement)
		{
            return AdSDKEnum.HeyzapAdSDKInfo;
		}
		#endregion
		
		/// <summary>
		/// Only the two listed states produce a report, and any other state is ignored. With
		/// m_networkShowingVideo set to a network name N, the reported name reads "Heyzap:N".
		/// </summary>
		private void IncentivizedAdListener(string adState, string adTag)
		{
			switch (adState)
			{
				case "incentivized_result_complete":
				// Reward player
				SingletonMonoBehaviourClass<AdManager>.instance.OnVideoFinish(new AdFinishResult(true, ProviderName+ ":" + m_networkShowingVideo));
				break;
				
				case "incentivized_result_incomplete":
				// Do not reward player
				SingletonMonoBehaviourClass<AdManager>.instance.OnVideoFinish(new AdFinishResult(false, ProviderName+ ":" + m_networkShowingVideo));
				break;
			}
		}

        public static void ShowAdTestSuit() {
        }
	}
}
