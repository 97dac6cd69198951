using System;
using System.Collections.Generic;

namespace PELTARO
{
    /// <summary>
    /// An ad network behind the AdDispatcher: its names, what it may show and its weight per priority tier.
    /// </summary>
    public abstract class AdProvider
    {
        public bool VideoEnable = true;
        public bool InterstitialEnable = true;
        public bool WallEnable = true;

        // tier -> weight; by default every provider sits in the first tier with weight 1
        public Dictionary<int, int> VideoOrder = new Dictionary<int, int> { { 0, 1 } };
        public Dictionary<int, int> InterstitialOrder = new Dictionary<int, int> { { 0, 1 } };
        public Dictionary<int, int> WallOrder = new Dictionary<int, int> { { 0, 1 } };

        public abstract string ProviderName { get; }

        public abstract string SDKInfoName { get; }

        /// <summary>
        /// Whether the provider's SDK info is set to advertising mode (its network shows no rewarded video then).
        /// </summary>
        public bool AdvertisingMode
        {
            get
            {
                AdSDKInfo info = AdManager.instance.GetSDKInfo((AdSDKEnum)Enum.Parse(typeof(AdSDKEnum), SDKInfoName));
                return info != null && info.AdvertisingMode;
            }
        }

        public virtual void Init()
        {
        }

        public void SetVideoEnable(bool enable)
        {
            VideoEnable = enable;
        }
    }

    public interface IAdProviderVideo
    {
        bool IsVideoReady(string placement);

        AdSDKEnum ShowVideo(string placement);
    }

    public interface IAdProviderInterstitial
    {
        bool IsInterstitialReady(string placement);

        AdSDKEnum ShowInterstitial(string placement);
    }

    public interface IAdProviderWall
    {
        bool IsWallReady(string placement);

        AdSDKEnum ShowWall(string placement);

        void GetWallReward();

        void SpendCurrency(int count);
    }

    public class AdLoadResult
    {
    }

    public class AdFinishResult
    {
        public bool Finished;
        public string AdType;

        public AdFinishResult(bool finished, string adType)
        {
            Finished = finished;
            AdType = adType;
        }
    }

    public class ADShowInfo
    {
        public bool Played;
        public string Provider;

        public ADShowInfo(bool played, string provider)
        {
            Played = played;
            Provider = provider;
        }
    }
}
