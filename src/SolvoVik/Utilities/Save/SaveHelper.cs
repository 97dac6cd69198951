/*
 * Stores and loads files in Application.persistentDataPath, named by key plus an extension.
 * Objects go through Json.NET as indented JSON in .json files, and strings are stored as raw text
 * in .txt files. A missing file loads as null, and an empty JSON file loads as default(T). Every
 * save overwrites the whole file.
 */
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace SolvoVik.Utilities.Save
{
    /// <summary>
    /// Save files under Application.persistentDataPath: objects as JSON (&lt;key&gt;.json), strings as text (&lt;key&gt;.txt).
    /// </summary>
    public class SaveHelper : MonoBehaviour
    {
        public T LoadFile<T>(string key)
        {
            string text = ReadFile(GetPath(key, ".json"));
            if (string.IsNullOrEmpty(text))
            {
                return default(T);
            }
            return JsonConvert.DeserializeObject<T>(text);
        }

        public void SaveFile<T>(T data, string key)
        {
            WriteFile(GetPath(key, ".json"), JsonConvert.SerializeObject(data, Formatting.Indented));
        }

        public string LoadStringFromFile(string key)
        {
            return ReadFile(GetPath(key, ".txt"));
        }

        public void SaveStringToFile(string text, string key)
        {
            // A null string is written as an empty file, which loads back as empty text, not null.
            WriteFile(GetPath(key, ".txt"), text ?? string.Empty);
        }

        private static string GetPath(string key, string extension)
        {
            return Path.Combine(Application.persistentDataPath, key + extension);
        }

        private static string ReadFile(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        private static void WriteFile(string path, string text)
        {
            // Creates any folders the key names; for example, the key "slots/1" writes
            // slots/1.json under the data path.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }
    }
}
