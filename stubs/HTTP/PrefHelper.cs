// Replacement for UniWeb's HTTP.PrefHelper: string preferences kept in PlayerPrefs.
using UnityEngine;

namespace HTTP
{
    public static class PrefHelper
    {
        public static string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }
    }
}
