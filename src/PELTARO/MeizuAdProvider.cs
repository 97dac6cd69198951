/*
 * Interstitial provider for Meizu, driven by callback handlers. The ready handler sets mIsReady
 * and notifies AdManager of a load. The close and fail handlers report a finish, successful or
 * not, and the show handler has an empty body. IsInterstitialReady returns the flag, and
 * ShowInterstitial returns the Meizu SDK enum value.
 */
using UnityEngine;

namespace PELTARO
{
    public class MeizuAdProvider : AdProvider, IAdProviderInterstitial
    {
        private static MeizuAdProvider mInst;

        private bool mInited = false;

        private bool mIsReady;
        private string m_mzid;

        public override string ProviderName
        {
            get
            {
                return "Meizu";
            }
        }

        public override string SDKInfoName
        {
            get
            {

                return "MeiZuAdSDKInfo";
            }
        }

        public static MeizuAdProvider Inst
        {
            get
            {
                if (mInst == null)
                {
                    mInst = new MeizuAdProvider();
                }
                return mInst;
            }
        }

        public override void Init()
        {
        }

        #region IAdProviderInterstitial implementation

        /// <summary>
        /// A close counts as a successful interstitial finish. mIsReady is not cleared here or on
        /// failure, so it stays true once the first ready callback has arrived.
        /// </summary>
        void onInterstitialAdClose(string message)
        {
            SingletonMonoBehaviourClass<AdManager>.instance.OnInterstitialFinish(new AdFinishResult(true, ProviderName));
        }

        void onInterstitialFail(string message)
        {
            SingletonMonoBehaviourClass<AdManager>.instance.OnInterstitialFinish(new AdFinishResult(false, ProviderName));
        }

        void onInterstitialShow(string message)
        {
        }

        /// <summary>
        /// The flag is set before OnInterstitialLoaded is called, so a readiness check made inside
        /// that call already returns true.
        /// </summary>
        void onInterstitialReady(string message)
        {
            mIsReady = true;
            SingletonMonoBehaviourClass<AdManager>.instance.OnInterstitialLoaded();
        }

        public bool IsInterstitialReady(string placement)
        {
            return mIsReady;
        }

        /// <summary>
        /// Placement is ignored, and the flag is left unchanged.
        /// </summary>
        public AdSDKEnum ShowInterstitial(string placement)
        {

            return AdSDKEnum.MeiZuAdSDKInfo;
        }
        #endregion
    }
}
