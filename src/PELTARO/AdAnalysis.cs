/*
 * Sends ad analytics. Each internal static method forwards one named event under the shared "Ad"
 * category to Delegater, either plain or, through LogEventPlusExtra, with an AMDictionary holding
 * extra fields such as the config version or whether a provider filled.
 */
using UnityEngine;

namespace PELTARO
{
    class AdAnalysis
    {
        static readonly string CATEGORY = "Ad";

        /// <summary>
        /// ShowVideo calls this when no layer roll picks a provider, so the label slot carries
        /// "Null" rather than a provider name.
        /// </summary>
        internal static void EventPrioritySelectFailed()
        {
            Delegater.LogEvent(CATEGORY, "PrioritySelectFailed", "Null", 0);
        }

        internal static void EventUseConfig(string region, string configid = "0")
        {
            AMDictionary dic = new AMDictionary();
            dic.Add("ConfigVer", configid.ToString());
            Delegater.LogEventPlusExtra( CATEGORY, "UseConfig", region, 0, dic );
        }

        internal static void EventReportFillRate(string provider, bool isfill)
        {
            AMDictionary dic = new AMDictionary();
            dic.Add("Fill", isfill);

            Delegater.LogEventPlusExtra( CATEGORY, "FillRate", provider, 0, dic );
        }

        internal static void EventVideoClick(string provider)
        {
            Delegater.LogEvent(CATEGORY, "VideoAdClick", provider, 0);
        }
    }
}
