/*
 * Fills a single shared request header, then initializes ConfigureService and AssignmentService
 * and finally FrameworkConfig. A non-empty URL from the common config is passed to each service;
 * otherwise its parameterless Init is called. GetHeaderInfo hands out that same header object with
 * a refreshed tracking id.
 */
using System;
using Newtonsoft.Json.Linq;

namespace PELTARO
{
    /// <summary>
    /// Who the PELTARO services talk for (the header of each PELTARO request) and where they are:
    /// Init sets the user, app and channel, points the portal and redeem services at their URLs
    /// (CommonConfig "PELTARO Support": Portal_URL, Redeem_URL) and loads the framework config.
    /// </summary>
    public static class ServiceHelper
    {
        private const string CONFIG_CATEGORY = "PELTARO Support";
        private const string CONFIG_PORTAL_URL = "Portal_URL";
        private const string CONFIG_REDEEM_URL = "Redeem_URL";

        public class Header
        {
            public string userid = string.Empty;
            public string usertoken = string.Empty;
            public string apiid = string.Empty;
            public string apisig = string.Empty;
            public string trackingid = string.Empty;
            public string channelversion = string.Empty;
            public string abtestingname = string.Empty;
        }

        /// <summary>
        /// A single instance shared by all callers. Holders of the reference see later Init
        /// changes.
        /// </summary>
        private static readonly Header m_header = new Header();

        public static void Init(string _userid, string _usersession, string _apiid, string _apisig, string _channelversion, Action<JObject> callback = null)
        {
            // Null arguments are stored as empty strings, so the header fields are never null.
            m_header.userid = _userid ?? string.Empty;
            m_header.usertoken = _usersession ?? string.Empty;
            m_header.apiid = _apiid ?? string.Empty;
            m_header.apisig = _apisig ?? string.Empty;
            m_header.channelversion = _channelversion ?? string.Empty;
            m_header.trackingid = TrackingID.GetTrackingID();

            string portal = PELTAROCommonConfigDatabaseRuntime.GetString(CONFIG_CATEGORY, CONFIG_PORTAL_URL, string.Empty);
            if (string.IsNullOrEmpty(portal))
            {
                // With no configured URL, the service is initialized without one.
                ConfigureService.Init();
            }
            else
            {
                ConfigureService.Init(portal);
            }

            string redeem = PELTAROCommonConfigDatabaseRuntime.GetString(CONFIG_CATEGORY, CONFIG_REDEEM_URL, string.Empty);
            if (string.IsNullOrEmpty(redeem))
            {
                AssignmentService.Init();
            }
            else
            {
                AssignmentService.Init(redeem);
            }

            // Runs after both services are pointed at their URLs. The callback is passed straight
            // through.
            FrameworkConfig.Init(callback);
        }

        public static Header GetHeaderInfo()
        {
            // The tracking id is fetched again on each call rather than reusing the one set in
            // Init.
            m_header.trackingid = TrackingID.GetTrackingID();
            return m_header;
        }

        public static string GetChannelName()
        {
            // Gives the enum member's name, for example "Oppo" for GameChannel.Oppo.
            return GameChannelManager.GetChannel().ToString();
        }
    }
}
