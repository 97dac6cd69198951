/*
 * Answers configuration lookups by asking the registered handlers, newest first, and converting
 * the first non-null JSON token found to the requested type. The shared Instance holds the handler
 * list. Callers add sources with RegisterHandler, and CreateLocalConfigHandler wraps a plain
 * dictionary as one such source. A key that is missing from every handler, or whose values all
 * fail to convert, yields the caller's default.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace SolvoVik.Utilities.Configurations
{
    /// <summary>
    /// Configuration values looked up through the registered handlers; the last registered handler wins.
    /// </summary>
    public class ConfigurationManager
    {
        public static readonly ConfigurationManager Instance = new ConfigurationManager();

        private readonly List<IConfigurationHandler> _handlers = new List<IConfigurationHandler>();

        public static IConfigurationHandler CreateLocalConfigHandler(IDictionary<string, JToken> configs)
        {
            return new LocalConfigHandler(configs);
        }

        public void RegisterHandler(IConfigurationHandler handler)
        {
            // Null and duplicate registrations are ignored, so registering a handler again does
            // not move it to the front.
            if (handler != null && !_handlers.Contains(handler))
            {
                _handlers.Add(handler);
            }
        }

        public bool GetBoolValue(string key, bool defaultValue)
        {
            return GetObjectValue(key, defaultValue);
        }

        public float GetFloatValue(string key, float defaultValue)
        {
            return GetObjectValue(key, defaultValue);
        }

        public T GetObjectValue<T>(string key, T defaultValue)
        {
            // Walks backwards so the handler registered last is asked first: with A registered
            // before B and both holding the key, B's value is returned.
            for (int i = _handlers.Count - 1; i >= 0; i--)
            {
                JToken value;
                // A JSON null counts as absent, so the search falls through to older handlers.
                if (_handlers[i].TryGetValue(key, out value) && value != null && value.Type != JTokenType.Null)
                {
                    try
                    {
                        return value.ToObject<T>();
                    }
                    catch (System.Exception e)
                    {
                        // A failed conversion only logs a warning, and the loop goes on to the
                        // next older handler instead of throwing.
                        UnityEngine.Debug.LogWarning("Configuration " + key + " is not a " + typeof(T).Name + ": " + e.Message);
                    }
                }
            }
            return defaultValue;
        }

        private class LocalConfigHandler : IConfigurationHandler
        {
            private readonly IDictionary<string, JToken> _configs;

            public LocalConfigHandler(IDictionary<string, JToken> configs)
            {
                // A null dictionary becomes an empty one, so every lookup on this handler simply
                // misses.
                _configs = configs ?? new Dictionary<string, JToken>();
            }

            public bool TryGetValue(string key, out JToken value)
            {
                return _configs.TryGetValue(key, out value);
            }
        }
    }
}
