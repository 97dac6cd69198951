/*
 * Loads a remote JSON configuration, using PlayerPrefs as a cache that is one launch behind. On
 * the very first launch it fetches from the server and hands that reply to the caller. On later
 * launches it hands back the config cached by the previous launch, and fetches in the background
 * only to refresh the cache for the next launch.
 */
using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

using HTTP;

namespace PELTARO{
	public class FrameworkConfigLoader{

		public FrameworkConfigLoader(string prefKey, ConfigureEnum configure)
		{
			PREF_KEY = prefKey;
			// For prefKey "Cfg" the keys become "Cfg.VeryFirstTime" and "Cfg.NewCache".
			PREF_KEY_VERIFY_FIRST_TIME = PREF_KEY + ".VeryFirstTime";
			PREF_KEY_NEW_CACHE = PREF_KEY + ".NewCache";

			ConfigureType = configure;
			ConfigureName = configure.ToString();
		}

		#region Pubic properties
		public JObject m_obj;
		public string PREF_KEY { get; private set; }
		public string PREF_KEY_VERIFY_FIRST_TIME { get; private set; }
		public string PREF_KEY_NEW_CACHE { get; private set; }

		public ConfigureEnum ConfigureType { get; private set; }
		public string ConfigureName { get; private set; }
		#endregion

		public void Init(Action<JObject> callback)
		{
			if (!PlayerPrefs.HasKey(PREF_KEY_VERIFY_FIRST_TIME)){ // VeryFirstTime
				PELTAROFramework.Log(ConfigureName + " tryfetch");

				// VeryFirstTime
				// caching new remote config will be at next time.
				PlayerPrefs.SetInt(PREF_KEY_VERIFY_FIRST_TIME, 1);
				_TryFetchFrameworkConfigFromServer(callback);
			}else{ // not VeryFirstTime
				PELTAROFramework.Log(ConfigureName + " read from cache");

				_FetchFrameworkConfigFromCache(callback);
			}
		}


		#region Read Support Config `FromCache`
		public void _FetchFrameworkConfigFromCache(Action<JObject> callback)
		{
			PELTAROFramework.Log(ConfigureName + " GetConfig FromCache");

			if (PlayerPrefs.HasKey(PREF_KEY_NEW_CACHE)){ // Caching new
				m_obj = _TryParseFrameworkConfig(PlayerPrefs.GetString(PREF_KEY_NEW_CACHE));
				// The cache entry is consumed on read; it comes back only when the background
				// fetch below writes new content or, on failure, writes m_obj back.
				PlayerPrefs.DeleteKey(PREF_KEY_NEW_CACHE);
			} else {
				m_obj = null;
			}
			if(m_obj != null){
				Messenger.SendSignal("PELTARO_"+ConfigureName, "PELTARO_Support", m_obj.ToString());
			}

			// There is also need to check whether there is a need to update.
			_TryFetchFrameworkConfigFromServer(null);

			// The callback gets the cached object, not the server reply, or null when no cache
			// existed or it failed to parse; the null-callback fetch leaves m_obj untouched on
			// success.
			if(callback != null){
				callback(m_obj);
			}
		}

		static JObject _TryParseFrameworkConfig(string content)
		{
			JObject json = null;

			try{
				// Parse errors are logged and turned into null, so callers only need to test for
				// null.
				json = JObject.Parse(content);
			}catch (Exception e){
				Debug.Log ("Parse framework config data error!==>" + e.Message);

				return null;
			}

			return json;
		}
		#endregion

		#region Read Support Config form Server
		public void TryFetchFrameworkConfigFromServer(Action<JObject> callback)
		{
			_TryFetchFrameworkConfigFromServer(callback);
		}

		void _TryFetchFrameworkConfigFromServer(Action<JObject> callback)
		{
			var headerinfo = ServiceHelper.GetHeaderInfo();
			PELTAROFramework.Log(ConfigureName + " try fetch config channelVersion:" + headerinfo.channelversion);

			ConfigureService.GetConfigData(ConfigureType, headerinfo.channelversion, (itemresult, content) => {
				if(itemresult == "OK" && !string.IsNullOrEmpty(content)){
					var obj = _TryParseFrameworkConfig(content);
					if(obj != null){
						PlayerPrefs.SetString(PREF_KEY_NEW_CACHE, content);
					}
					PELTAROFramework.Log(ConfigureName + " new cache:" + content);
					// Only a fetch with a caller's callback replaces m_obj; a background refresh
					// just updates the stored cache.
					if(callback != null){
						m_obj = obj;
						callback(obj);
					}
				}else{
					if(callback != null)
					{
						PELTAROFramework.Log(ConfigureName + " error:" + itemresult);
						m_obj = null;
						callback(null);
					}
					else if(m_obj != null)
					{
						// A failed background refresh re-saves the config read from the cache,
						// since reading it deleted the stored copy.
						PlayerPrefs.SetString(PREF_KEY_NEW_CACHE, m_obj.ToString()); // keep the cached config for the next time
					}
				}
			});
		}
		#endregion
	}
}
