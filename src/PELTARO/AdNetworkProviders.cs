/*
 * Defines three AdProvider subclasses. Each is a lazily created singleton that supplies only its
 * provider name and the AdSDKEnum member name used to look up its SDK info. The enabling flags and
 * tier weights come unchanged from AdProvider's defaults.
 */
namespace PELTARO
{
    // The networks' own SDKs are not part of this build: these providers offer no ad type, so they never fill.
    public class UnityAdsProvider : AdProvider
    {
        /// <summary>
        /// Null until the first read of Inst. After that, each read returns this same instance.
        /// </summary>
        private static UnityAdsProvider mInst;

        public static UnityAdsProvider Inst
        {
            get
            {
                if (mInst == null)
                {
                    mInst = new UnityAdsProvider();
                }
                return mInst;
            }
        }

        public override string ProviderName
        {
            get { return "UnityAds"; }
        }

        /// <summary>
        /// Must equal an AdSDKEnum member name. AdProvider.AdvertisingMode passes it to Enum.Parse,
        /// which throws for any name the enum lacks.
        /// </summary>
        public override string SDKInfoName
        {
            get { return "UnityAdsAdSDKInfo"; }
        }
    }

    public class VungleAdProvider : AdProvider
    {
        private static VungleAdProvider mInst;

        public static VungleAdProvider Inst
        {
            get
            {
                if (mInst == null)
                {
                    mInst = new VungleAdProvider();
                }
                return mInst;
            }
        }

        public override string ProviderName
        {
            get { return "Vungle"; }
        }

        public override string SDKInfoName
        {
            get { return "VungleAdSDKInfo"; }
        }
    }

    public class TapjoyProvider : AdProvider
    {
        private static TapjoyProvider mInst;

        public static TapjoyProvider Inst
        {
            get
            {
                if (mInst == null)
                {
                    mInst = new TapjoyProvider();
                }
                return mInst;
            }
        }

        public override string ProviderName
        {
            get { return "Tapjoy"; }
        }

        public override string SDKInfoName
        {
            get { return "TapjoyAdSDKInfo"; }
        }
    }
}
