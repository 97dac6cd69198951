using System;
using Newtonsoft.Json.Linq;

namespace PELTARO
{
    /// <summary>
    /// The framework's remote configs from the portal (ConfigureService): the framework config and the ad mediation config,
    /// each cached in PlayerPrefs by its FrameworkConfigLoader.
    /// </summary>
    public static class FrameworkConfig
    {
        private static readonly FrameworkConfigLoader m_frameworkLoader = new FrameworkConfigLoader("PELTARO.FrameworkConfig", ConfigureEnum.FrameworkConfig);
        private static readonly FrameworkConfigLoader m_adMediationLoader = new FrameworkConfigLoader("PELTARO.AdMediationConfig", ConfigureEnum.AdMediationConfig);

        /// <summary>
        /// Loads both configs (from the cache, refreshed from the portal; from the portal the very first time).
        /// callback gets the framework config, or null when there is none.
        /// </summary>
        public static void Init(Action<JObject> callback)
        {
            m_frameworkLoader.Init(callback);
            m_adMediationLoader.Init(null);
        }

        public static JObject GetFrameworkConfig()
        {
            return m_frameworkLoader.m_obj;
        }

        public static JObject GetAdMediationConfig()
        {
            return m_adMediationLoader.m_obj;
        }

        public static void GetAdMediationConfigAsync(Action<JObject> callback)
        {
            m_adMediationLoader.TryFetchFrameworkConfigFromServer(callback);
        }
    }
}
