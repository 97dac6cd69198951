/*
 * Reads the device locale through a Java class reached with AndroidJavaClass. Init creates the
 * class handle once and sets m_inited. GetLocaleData then calls the class's static GetLocale
 * method, parses the returned JSON into LocaleInfoData, and caches the result in a static field.
 */
using System;

using UnityEngine;

using Newtonsoft.Json;


namespace PELTARO
{
    /// <summary>
    /// Local info.
    /// </summary>
    public class LocaleInfo : SingletonClass<LocaleInfo>
    {
        static AndroidJavaClass m_class_cislocale = null;

        bool m_inited = false;

        public bool Init()
        {
            // Repeat calls return true without recreating the Java class handle.
            if (m_inited == true) { return true; }

            m_class_cislocale = new AndroidJavaClass("com.peltaro.supplementary.PELTAROLocale");

            if (m_class_cislocale == null)
            {
                m_inited = false;
                return false;
            }

            Debug.Log("LocaleInfo init");

            m_inited = true;
            return true;
        }

        public LocaleInfoData GetLocaleData()
        {
            // Without a successful Init the handle was never created, so null is returned.
            if (m_inited == false)
            {
                Debug.Log("LocaleInfo not inited");
                return null;
            }
            
            try
            {
                string jstr = m_class_cislocale.CallStatic<string>("GetLocale");

                m_locale = JsonConvert.DeserializeObject<LocaleInfoData>(jstr);
            }
            catch (Exception e)
            {
                // After a failed call or parse, the method falls through and returns the
                // previously cached m_locale, which is null on a first failure.
                Debug.Log("GetLocaleInfo errpr:" + e.Message);
            }

            return m_locale;
        }

        static LocaleInfoData m_locale;
    }
}
