/*
 * Exposes configuration values as typed properties and sets up the local configuration source.
 * Initialize must run first. It loads the ConfigurationSetting asset from Resources, builds a
 * local handler from its config and registers that handler with ConfigurationManager. Each
 * property then queries ConfigurationManager on every read with a fallback value, so nothing is
 * cached here.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Configurations;
using Newtonsoft.Json;

public class GameSettingController : Singleton<GameSettingController> {
    /// <summary>
    /// The asset is loaded from Resources only when Value is first read, which happens in
    /// Initialize.
    /// </summary>
    SolvoVik.Utilities.Lazy<ConfigurationSetting> configSettings = 
        new SolvoVik.Utilities.Lazy<ConfigurationSetting>(() => Resources.Load<ConfigurationSetting>("ConfigurationSetting"));

	public float surveyShowPercent {
		get {
			return ConfigurationManager.Instance.GetFloatValue("SurveyShowPercent", 0f);
		}
	}

	public bool enableRedeem {
		get {
			return ConfigurationManager.Instance.GetBoolValue("EnableRedeem", false);
		}
	}

	public bool enableRemotePaywall {
		get {
			return ConfigurationManager.Instance.GetBoolValue("EnableRemotePaywall", false);
		}
	}

	/// <summary>
	/// Returns the entry keyed "cn" of the DiscountSetting object, whatever the current language
	/// is. A missing setting or a missing key gives a fresh empty dictionary, so callers get an
	/// empty dictionary instead of null in those cases.
	/// </summary>
	public IDictionary<string, string> discountSetting {
		get {
			var notSetting = new Dictionary<string, string>();
			var settings = ConfigurationManager.Instance.GetObjectValue(
				"DiscountSetting",
				(IDictionary<string, IDictionary<string, string>>)null);
			if (settings == null) {
				return notSetting;
			}

			var loc = "cn";
			if (settings.ContainsKey(loc)) {
				return settings[loc];
			}

			return new Dictionary<string, string>();
		}
	}

	/// <summary>
	/// Looks up the entry named by the current language's ToString. A missing setting or language
	/// falls back to a new SurveySetting, whose fields hold the local localization strings.
	/// </summary>
	public SurveySetting surveySetting {
		get {
			var settings = ConfigurationManager.Instance.GetObjectValue(
				"SurveySetting",
				(IDictionary<string, SurveySetting>)null);
			if (settings == null) {
				return new SurveySetting();
			}

			var loc = LocalizationManager.Instance.nowLanguage.ToString();
			if (settings.ContainsKey(loc)) {
				return settings[loc];
			}

			return new SurveySetting();
		}
	}

    /// <summary>
    /// Failures are logged and not rethrown, so startup continues and the properties above fall
    /// back to their defaults.
    /// </summary>
    public void Initialize() {
        try {
            var configs = this.configSettings.Value.GetConfig();
            IConfigurationHandler localConfigHandler = ConfigurationManager.CreateLocalConfigHandler(configs);
            ConfigurationManager.Instance.RegisterHandler(localConfigHandler);
        } catch (Exception e) {
            Debug.LogError($"ConfigurationManager file to initialize: {e.Message}");
        }
    }
}

/// <summary>
/// Json.NET constructs the object first, so the field initializers fetch localized defaults, and
/// then any UISurvey_* keys present in the JSON overwrite them. Missing keys keep the local text.
/// Construction needs LocalizationManager.Instance to be available.
/// </summary>
[Serializable]
public class SurveySetting {
	[JsonProperty("UISurvey_Title")]
	public string title = LocalizationManager.Instance.GetLocalizationString("UISurvey_Title");
	[JsonProperty("UISurvey_Text")]
	public string text = LocalizationManager.Instance.GetLocalizationString("UISurvey_Text");
	[JsonProperty("UISurvey_Link")]
	public string link = LocalizationManager.Instance.GetLocalizationString("UISurvey_Link");
	[JsonProperty("UISurvey_Yes")]
	public string yes = LocalizationManager.Instance.GetLocalizationString("UISurvey_Yes");
	[JsonProperty("UISurvey_No")]
	public string no = LocalizationManager.Instance.GetLocalizationString("UISurvey_No");
}
