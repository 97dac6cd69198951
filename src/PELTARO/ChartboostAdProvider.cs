/*
 * Rewarded-video provider for Chartboost that keeps readiness and per-show flags. Init runs its
 * body once, guarded by mInited. IsVideoReady returns false whenever the inherited AdvertisingMode
 * is set, and m_isready otherwise. ShowVideo resets the per-show flags and returns the Chartboost
 * SDK enum value.
 */
using UnityEngine;

namespace PELTARO
{
	public class ChartboostAdProvider : AdProvider, IAdProviderVideo
	{
		private static ChartboostAdProvider mInst;
		
		//Prevent duplicated init
		private bool mInited = false;
		
		private bool m_isready;
		private bool m_onShowVideo;
		private bool m_lastShowSuccess;
		private bool m_videoClicked;
        private AdTimer m_loadTimer = new AdTimer(5f, true);

        public override string SDKInfoName
        {
            get { return "ChartboostAdSDKInfo"; }
        }


        public override string ProviderName
        {
            get{
                return "Chartboost";
            }
        }
        public static ChartboostAdProvider Inst
		{
			get
			{
				if (mInst == null)
				{
					mInst = new ChartboostAdProvider();
				}
				return mInst;
			}
		}

		public override void Init()
		{
			if (mInited)
			{
				return;
			}
		    mInited = true;
		}

		#region IAdProviderVideo implementation

		public bool IsVideoReady(string placement)
		{
			if (AdvertisingMode)
			{
				return false;
			}

			return m_isready;
		}

		public AdSDKEnum ShowVideo(string placement)
		{
			// Each show starts out assuming success with no click recorded, so flags from a
			// previous show do not carry over.
			m_lastShowSuccess = true;
			m_videoClicked = false;
			m_onShowVideo = true;
			
            return AdSDKEnum.ChartboostAdSDKInfo;
		}
		#endregion
	}

}
