using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace SolvoVik.Utilities.Configurations
{
    /// <summary>
    /// The local configuration asset: a flat JSON object of setting name to value (Resources/ConfigurationSetting).
    /// </summary>
    public class ConfigurationSetting : ScriptableObject
    {
        [JsonExtensionData]
        private IDictionary<string, JToken> _configs = new Dictionary<string, JToken>();

        public IDictionary<string, JToken> GetConfig()
        {
            return _configs;
        }
    }
}
