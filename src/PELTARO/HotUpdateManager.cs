/*
 * Exposes hot update SDK setup and version lookup on top of BaseManager; InitSDK simply forwards
 * its args and callback to the base Init.
 */
using System.Collections;
using UnityEngine;

namespace PELTARO
{
    [System.Serializable]
    public class HotUpdateManager : BaseManager<HotUpdateManager, HotUpdateSDKInfo, HotUpdateSDKEnum>
    {
        #region Param
        #endregion

        #region Init

        #endregion

        #region Interface
        /// <summary>
        /// 获取版本信息
        /// </summary>
        /// <param name="sdk"></param>
        /// <returns></returns>
        public string GetVersion(HotUpdateSDKEnum sdk)
        {
            // If a version is asked for before InitSDK, the manager is first initialised with no
            // args and no callback.
            if (!instance.IsInited)
            {
                instance.Init(null, null);
            }
            HotUpdateSDKInfo sdkInfo = GetSDKInfo(sdk);
            if (sdkInfo == null || !sdkInfo.IsActive)
            {
                return string.Empty;
            }

            // Only the LeBian info carries a version; every other SDK, like a missing or inactive
            // one, yields an empty string.
            if (sdk == HotUpdateSDKEnum.LeBianHotUpdateSDKInfo)
            {
                return ((LeBianHotUpdateSDKInfo)sdkInfo).LeBianVersion;
            }
            return string.Empty;
        }

        public void InitSDK(Hashtable args, System.Action<HotUpdateSDKInfo, ResultEnum, Hashtable> callback)
        {
            Init(args, callback);
        }
        #endregion
    }
}
