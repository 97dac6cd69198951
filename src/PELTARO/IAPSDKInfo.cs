/*
 * Serializable IAP SDK descriptors, inactive by default; the Dummy variant targets the Unity
 * platform with a Release type and holds a test URL and a test SKU.
 */
using UnityEngine;
using Beebyte.Obfuscator;

namespace PELTARO
{
    [System.Serializable]
    [Skip]
    public class IAPSDKInfo : BaseSDKInfo<IAPSDKEnum>
    {
        public IAPSDKInfo(IAPSDKEnum sdkenum, bool active = false)
            : base(sdkenum, active)
        {
        }
    }

    [System.Serializable]
    public class DummyIAPSDKInfo : IAPSDKInfo
    {
        public string TEST_URL;
      
        /// <summary>
        /// As a const, the SKU value is compiled into each caller's code.
        /// </summary>
        public const string TEST_SKU = "PELTARO.TEST.OK.ITEM.SKU";

        public DummyIAPSDKInfo() : base(IAPSDKEnum.DummyIAPSDKInfo, false)
        {           
            this.AvailablePlatform = (int)PlatformEnum.Unity;
            this.AvailableType = SDKTypeEnum.Release;
        }
    }    
}
