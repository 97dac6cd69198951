using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace PELTARO
{
    /// <summary>
    /// One way the account signs in: its type (guest, wechat, huawei, ...) and the id under that type.
    /// </summary>
    [Serializable]
    public class AuthData
    {
        public string type;
        public string id;
        public string provider;
    }

    /// <summary>
    /// The signed-in account as the account service reports it (accounts/me).
    /// </summary>
    [Serializable]
    public class LoginData
    {
        private const string SAVE_KEY = "PELTARO.LoginData";

        public string accountId;
        public string trackingId;
        public List<AuthData> auths = new List<AuthData>();

        /// <summary>
        /// Keeps the account on the device and makes its tracking id the device's.
        /// </summary>
        public void SaveAccount()
        {
            PlayerPrefs.SetString(SAVE_KEY, JsonConvert.SerializeObject(this));
            PlayerPrefs.Save();
            TrackingID.SetTrackingID(trackingId);
        }

        public static LoginData LoadAccount()
        {
            string saved = PlayerPrefs.GetString(SAVE_KEY, string.Empty);
            if (string.IsNullOrEmpty(saved))
            {
                return null;
            }
            try
            {
                return JsonConvert.DeserializeObject<LoginData>(saved);
            }
            catch (Exception e)
            {
                Debug.Log("LoginData load error:" + e.Message);
                return null;
            }
        }

        public static void ClearAccount()
        {
            PlayerPrefs.DeleteKey(SAVE_KEY);
            PlayerPrefs.Save();
        }
    }
}
