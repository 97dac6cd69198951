/*
 * Stores string pairs as an indented JSON dictionary in a file under
 * Application.persistentDataPath. Every get and set rereads the whole file, and every set rewrites
 * it, all under one lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace PELTARO
{
    /// <summary>
    /// Key/value store meant to outlive a reinstall: a file beside the app's persistent data, apart from PlayerPrefs.
    /// </summary>
    public static class ReinstallPersistent
    {
        private const string FILE_NAME = "PELTARO_ReinstallPersistent.json";
        /// <summary>
        /// Serializes the read-modify-write sequence within this process. The lock does not
        /// coordinate with other processes.
        /// </summary>
        private static readonly object m_lock = new object();

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, FILE_NAME); }
        }

        public static string GetValue(string key)
        {
            lock (m_lock)
            {
                string value;
                // Returns null for a key that is absent.
                return Load().TryGetValue(key, out value) ? value : null;
            }
        }

        public static void SetKeyValue(string key, string value)
        {
            lock (m_lock)
            {
                Dictionary<string, string> data = Load();
                data[key] = value;
                // Makes sure the folder exists before writing.
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(data, Formatting.Indented));
            }
        }

        private static Dictionary<string, string> Load()
        {
            try
            {
                if (File.Exists(FilePath))
                {
                    // An empty file, or one holding the JSON literal null, is read as an empty
                    // dictionary.
                    return JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath)) ?? new Dictionary<string, string>();
                }
            }
            catch (Exception e)
            {
                // An unreadable or corrupt file is logged and treated as empty. The next
                // SetKeyValue then rewrites the file with only the new key.
                Debug.LogWarning("[ReinstallPersistent] read failed:" + e.Message);
            }
            return new Dictionary<string, string>();
        }
    }
}
