using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace SolvoVik.Utilities.GoogleData
{
    /// <summary>
    /// Rows exported from a Google sheet. The rows of a view class are read from Resources/GoogleData/&lt;ViewClass&gt;.json,
    /// a JSON array of row objects whose keys are the row class's field names, when they are first asked for (the view's
    /// Awake at the earliest, as Unity loads no resource in a constructor).
    /// </summary>
    public class GoogleDataBase<T> : MonoBehaviour
    {
        /// <summary>
        /// Rows are loaded once, on first access. A missing or unreadable file also caches an empty
        /// list, so it is not retried later and datas is never null.
        /// </summary>
        private const string resourceFolder = "GoogleData/";

        private List<T> _datas;

        public List<T> datas
        {
            get
            {
                if (null == _datas)
                {
                    _datas = LoadRows(resourceFolder + GetType().Name);
                }
                return _datas;
            }
        }

        private static List<T> LoadRows(string path)
        {
            var textAsset = Resources.Load<TextAsset>(path);
            if (textAsset == null)
            {
                Debug.LogWarning("GoogleData not found: " + path);
                return new List<T>();
            }
            try
            {
                // A JSON body of just null deserializes to null, which becomes an empty list here.
                return JsonConvert.DeserializeObject<List<T>>(textAsset.text) ?? new List<T>();
            }
            catch (JsonException e)
            {
                Debug.LogError("GoogleData " + path + " unreadable: " + e.Message);
                return new List<T>();
            }
        }
    }
}
