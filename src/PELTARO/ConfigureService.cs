/*
 * Fetches remote configuration in two steps: a metadata request lists each version of a config
 * type with its download URL, AB-test id and tag, and a second GET downloads the chosen version's
 * text. Public calls go through _GetConfigData, which requests metadata only when the version is
 * not already cached in _configData, then hands off to _FetchConfigData. All state is static and
 * shared: the base URL, which flips between two hosts according to the DnsChecker result, and the
 * per-type version cache. Results arrive asynchronously through callbacks whose first argument is
 * "OK" or "Failed".
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace PELTARO
{
    #region ConfigureService
    public class ConfigureService {
		#region members&properties
        /// <summary>
        /// Base URL ending in a slash, with the route name appended to it. Init sets it, and
        /// _finalurl gives it a default and switches its host.
        /// </summary>
        static string _url;

        /// <summary>
        /// Route suffix per config type. Keys are the enum names, but GameConfig is renamed to
        /// "config" before lookup, so it takes the else branch in _GetConfigureMeta, which appends
        /// the same "generalconfig".
        /// </summary>
        static Dictionary<string, string> _urlrouter = new Dictionary<string, string>{
            {ConfigureEnum.GameConfig.ToString(),"generalconfig"},
            {ConfigureEnum.FrameworkConfig.ToString(),"generalconfig"},
            {ConfigureEnum.AdMediationConfig.ToString(),"generalconfig"},
        };

        /// <summary>
        /// Cache of config type → (version → metadata), refilled from the server on each metadata
        /// response. GameConfig data lives under the "config" key, which _GetConfigureMeta adds on
        /// first use.
        /// </summary>
        static Dictionary<string,Dictionary<string,ConfigureMeta>> _configData = new Dictionary<string, Dictionary<string,ConfigureMeta>>();

        /// <summary>
        /// Reading this property may rewrite _url, so the host choice persists for later reads.
        /// </summary>
        static string _finalurl { get {
                
                if(string.IsNullOrEmpty(_url))
                {
                    _url = "https://portal.main.example/api/";
                }

                #region url switch
                // Only the two known hosts are swapped, and a custom URL passed to Init comes back
                // unchanged whatever the DNS result. Example: the main host with result China
                // becomes the region host on port 8443, and it switches back when the result is
                // Global.
                if(SingletonMonoBehaviourClass<DnsChecker>.instance.result == DnsLocationDetector.ResultEnum.China 
                    && _url == "https://portal.main.example/api/")
                {
                    _url = "https://portal.region.example:8443/api/";
                }
                else if(SingletonMonoBehaviourClass<DnsChecker>.instance.result == DnsLocationDetector.ResultEnum.Global 
                    && _url == "https://portal.region.example:8443/api/")
                {
                    _url = "https://portal.main.example/api/";
                }
                #endregion

                return _url;
            }
        }
        #endregion

		#region public methods

        /// <summary>
        /// Resets the cache. Clear comes first because Dictionary.Add throws on an existing key, so
        /// a second Init would fail without it.
        /// </summary>
        public static void Init(string url = "https://portal.main.example/api/")
        {
            _url = url;

            _configData.Clear();
            _configData.Add(ConfigureEnum.GameConfig.ToString(),new Dictionary<string, ConfigureMeta>());
            _configData.Add(ConfigureEnum.FrameworkConfig.ToString(),new Dictionary<string, ConfigureMeta>());
            _configData.Add(ConfigureEnum.AdMediationConfig.ToString(),new Dictionary<string, ConfigureMeta>());
        }

        /// <summary>
        /// Asynchronous; the callback gets ("OK", config text) or ("Failed", reason).
        /// </summary>
        public static void GetConfigData(ConfigureEnum configname,string version, Action<string, string> callback)
        {
            _GetConfigData(configname.ToString(), version, callback);
        }

		/// <summary>
		/// Always requests fresh metadata; the callback gets the cached version dictionary itself,
		/// or null on failure.
		/// </summary>
		public static void GetConfigureMeta(ConfigureEnum configname, Action<string, Dictionary<string, ConfigureMeta>> callback)
		{
            _GetConfigureMeta(configname.ToString(), callback);
		}

		#endregion
		#region private methods

        static void _GetConfigData(string configname, string version, Action<string, string> callback)
        {
            //防止混淆，GameConfig没有使用纯字符串
            if(configname == "GameConfig")
            {
                // GameConfig is stored and requested under "config"; each private entry point
                // repeats this rename so they all agree on the key.
                configname = "config";
            }

            // Metadata is requested only on a cache miss for this version. A version the server
            // does not list stays a miss, so every such call repeats the metadata request before
            // _FetchConfigData falls back to "default".
            if(!_configData.ContainsKey(configname) || !_configData[configname].ContainsKey(version))
            {
                PELTAROFramework.Log("_GetConfigData");

                _GetConfigureMeta(configname, (result, metadic) => {
                    if (result == "OK")
                    {
                        _FetchConfigData(configname,version, callback);
                    }
                    else
                    {
                        if (callback != null)
                            callback.Invoke("Failed", string.Empty);
                    }
                });
            }
            else
            {
                _FetchConfigData(configname,version, callback);
            }
        }

        static void _FetchConfigData(string configname, string version, Action<string, string> callback)
        {
            //防止混淆，GameConfig没有使用纯字符串
            if(configname == "GameConfig")
            {
                configname = "config";
            }

            // An unknown version falls back to the "default" entry; if that is missing too, the
            // else branch reports Failed.
            if(_configData.ContainsKey(configname) && !_configData[configname].ContainsKey(version))
            {
                //没有定制配置，使用默认配置
                version = "default";
            }

            if(_configData.ContainsKey(configname) && _configData[configname].ContainsKey(version))
            {
                PELTAROFramework.Log(string.Format("Start _FetchConfigData:{0}:{1}:{2}",configname,version,_configData[configname][version].url));

                //AB Testing
                if(configname == "config")
                {
                    // The AB group name is abid + "_" + abtag, so abid "exp1" with abtag 2 gives
                    // "exp1_2". A blank abid or an abtag of 0 clears it. Either way the value goes
                    // into the shared header info and is reported to analytics.
                    if(!string.IsNullOrEmpty(_configData[configname][version].abid) && _configData[configname][version].abtag != 0)
                    {
                        ServiceHelper.GetHeaderInfo().abtestingname = _configData[configname][version].abid + "_" + _configData[configname][version].abtag.ToString();
                        Delegater.AnalyticsABTestingReport(ServiceHelper.GetHeaderInfo().abtestingname);
                    }else{
                        ServiceHelper.GetHeaderInfo().abtestingname = string.Empty;
                        Delegater.AnalyticsABTestingReport(ServiceHelper.GetHeaderInfo().abtestingname);
                    }
                }

                // Plain GET of the version's own URL with an empty body, no headers and a
                // 60-second timeout.
                PELTAROHttpRequest.MakeNormalRequest("_FetchConfigData","GET",_configData[configname][version].url,string.Empty,null,60f,(result, mainresponse) => {
                    try
                    {   
                        if(mainresponse != null)
                        {
                            PELTAROFramework.Log(string.Format("_FetchConfigData response:{0},{1},{2}",mainresponse.status,mainresponse.Text,callback == null ? "callback is null!" :"callback is not null!"));
                        }

                        // A null response throws on .status here, and the catch below reports it
                        // as Failed.
                        if (mainresponse.status == 200 && callback != null)
                        {
                            PELTAROFramework.Log(string.Format("_FetchConfigData response:{0}",mainresponse.Text));
                            callback("OK",mainresponse.Text);
                        }
                        else
                        {
                            PELTAROFramework.Log(string.Format("_FetchConfigData Failed:{0}",mainresponse.status));

                            if(callback != null)
                                callback("Failed","Download Failed with status:" + mainresponse.status);
                        }

                    }catch(Exception e){
                        PELTAROFramework.Log(string.Format("_FetchConfigData exception:{0}",e.Message));
                        if(callback != null)
                            callback("Failed","Download Failed with exception:" + e.Message);
                    }
                });

            }
            else
            {
                Debug.Log(string.Format("Failed _FetchConfigData:{0}:{1}",configname,version));

                if(callback != null)
                    callback("Failed","Can't find configname or version in dic.");
            }
        }

        static void _GetConfigureMeta(string configname, Action<string, Dictionary<string, ConfigureMeta>> callback)
        {
            //防止混淆，GameConfig没有使用纯字符串
            if(configname == "GameConfig")
            {
                configname = "config";
            }

            // Ensures the entry exists before the asynchronous handlers write to it.
            if(!_configData.ContainsKey(configname))
            {
                _configData.Add(configname,new Dictionary<string, ConfigureMeta>());
            }

            // Reading _finalurl may switch hosts before the route is appended, e.g. ".../api/" +
            // "generalconfig".
            var finalurl =  _finalurl;

            if(_urlrouter.ContainsKey(configname)){
                finalurl += _urlrouter[configname];
            }else{
                finalurl += "generalconfig";
            }

            try{
                PELTAROFramework.Log(string.Format("Start _GetConfigureMeta:{0}",configname));
                
                string bodytext = null;

                var headdict = new Dictionary<string, string>();
                // The config type and the client channel version travel as headers, because every
                // type shares the same route.
                headdict.Add("ConfigType",configname);
                headdict.Add("Version",ServiceHelper.GetHeaderInfo().channelversion);

                PELTAROHttpRequest.MakePELTARORequest("_GetConfigureMeta","GET",finalurl,bodytext,headdict,60,(result,response) => {
                    try{

                        if(response != null && response.status == 200)
                        {
                            PELTAROFramework.Log(string.Format("_GetConfigureMeta reponse:{0}",response.Text));

                            string responsestring = response.Text;

                            // The body must be a JSON array of ConfigureMeta; anything else
                            // throws, and the inner catch reports it as Failed.
                            var jsonarray = JArray.Parse(response.Text);
                            var serverlist = jsonarray.ToObject<List<ConfigureMeta>>();

                            // Clearing before adding replaces the old version list. Entries are
                            // keyed by version, so two items with the same version make Add throw;
                            // the catch then reports Failed, and the cache keeps only the items
                            // added before that point.
                            _configData[configname].Clear();

                            //如果配置为空，使用默认配置
                            if(serverlist.Count == 0){

                                // An empty list triggers a second request with Version "default"
                                // and a shorter 30-second timeout, and its result replaces the
                                // cache instead.
                                var headdict_default = new Dictionary<string, string>();
                                headdict_default.Add("ConfigType",configname);
                                headdict_default.Add("Version","default");

                                PELTAROHttpRequest.MakePELTARORequest("_GetConfigureMeta","GET",finalurl,bodytext,headdict_default,30,(result_default,response_default) => {
                                    try{

                                        if(response_default != null && response_default.status == 200)
                                        {
                                            PELTAROFramework.Log(string.Format("_GetConfigureMeta reponse:{0}",response_default.Text));

                                            string responsestring_default = response_default.Text;

                                            var jsonarray_default = JArray.Parse(response_default.Text);
                                            var serverlist_default = jsonarray_default.ToObject<List<ConfigureMeta>>();

                                            _configData[configname].Clear();

                                            foreach(var config in serverlist_default)
                                            {
                                                _configData[configname].Add(config.version,config);
                                            }

                                            // The callback receives the live cache dictionary, so
                                            // later metadata responses change what it holds.
                                            if(callback != null)
                                                callback("OK",_configData[configname]);
                                        }
                                        else
                                        {
                                            if(response_default != null)
                                                Debug.Log("Failed _GetConfigureMeta reponse status:" + response_default.status.ToString());

                                            if(callback != null)
                                                callback("Failed",null);
                                        }
                                    }catch(Exception e){
                                        Debug.Log("_GetConfigureMeta exception:" + e.Message);
                                        if(callback != null)
                                            callback("Failed",null);
                                    }
                                });
                            }
                            else
                            {
                                foreach(var config in serverlist)
                                {
                                    _configData[configname].Add(config.version,config);
                                }

                                if(callback != null)
                                    callback("OK",_configData[configname]);
                            }
                        }
                        else
                        {
                            if(response != null)
                                Debug.Log("_GetConfigureMeta reponse status:" + response.status.ToString());

                            // A non-200 or null response reports Failed with no dictionary.
                            if(callback != null)
                                callback("Failed",null);
                        }
                    }catch(Exception e){
                        Debug.Log("_GetConfigureMeta exception:" + e.Message);
                        if(callback != null)
                            callback("Failed",null);
                    }
                });
            
            }catch(Exception e){
                // Catches only exceptions thrown while issuing the request; failures inside the
                // response handlers are caught by their own try blocks.
                Debug.Log("_GetConfigureMeta error:" + e.Message);
                if(callback != null)
                    callback("Failed",null);
            }
        }

		#endregion
    }
		#endregion

}
