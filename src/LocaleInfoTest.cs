/*
 * Test component that fetches locale data from LocaleInfo at start and keeps it both as an object
 * in data and as a JSON string in info. OnGUI shows the system language and four locale fields,
 * and a button fetches the data again.
 */
using PELTARO;
using UnityEngine;

using Newtonsoft.Json;

public class LocaleInfoTest : MonoBehaviour
{
    public string info;
    public LocaleInfoData data;
    
    // Use this for initialization
    void Start()
    {
        SingletonMonoBehaviourClass<SupplementaryManager>.instance.Init(null, null);

        data = PELTARO.SingletonClass<PELTARO.LocaleInfo>.instance.GetLocaleData();
        info = JsonConvert.SerializeObject(data);
    }


    private void OnGUI()
    {
        GUILayout.Label("sysLanguage:" + Application.systemLanguage.ToString());

        // GetLocaleData returns null when LocaleInfo was never inited, so an empty instance is
        // substituted to keep the labels below from throwing.
        if (data == null)
        {
            data = new LocaleInfoData();
        }

        GUILayout.Label("Country:"      + data.Country);
        GUILayout.Label("DisplayName:"  + data.DisplayName);
        GUILayout.Label("Language:"     + data.Language);
        GUILayout.Label("Identifier:"   + data.Identifier);

        if (GUILayout.Button("GetLocale", GUILayout.Width(300), GUILayout.Height(100)))
        {
            LocaleInfoData m_data = PELTARO.SingletonClass<PELTARO.LocaleInfo>.instance.GetLocaleData();

            // Only info is refreshed here; data keeps its earlier value, so the labels do not
            // change after a press.
            info = JsonConvert.SerializeObject(m_data); 
        }

    }
}
