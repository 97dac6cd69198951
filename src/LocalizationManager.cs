/*
 * Serves localized strings and per-language fonts. Setting nowLanguage clears the cached string
 * row and unloads loaded fonts, then raises the language event before the font event. String
 * lookups pick, on first use, the row of GoogleDataLinker's string database whose LocKey value
 * parses to the current language, and cache it. UpdateLocalizationStrings writes into those same
 * row dictionaries, so a cached row sees the new entries without being cleared.
 */
#define DEF_DISABLE_DEBUGLOG

//------------------------------------------------------------------------------------
/// <summary>
/// Localization Manager
/// </summary>
//------------------------------------------------------------------------------------

using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities;
using SolvoVik.Utilities.Localization;

public class LocalizationManager : TSSingleton<LocalizationManager>
{
    /// <summary>
    /// Column in each row that names its language; the value must parse as an EnumLanguage member
    /// name.
    /// </summary>
    private const string lockey = "LocKey";
    /// <summary>
    /// Returned in place of text when the row or key is missing, so the problem shows on screen
    /// instead of throwing.
    /// </summary>
    private const string errorKey = "ERROR Localization Key";

    /// <summary>
    /// Row for the current language, or null until looked up; the language setter resets it.
    /// </summary>
    private Dictionary<string, string> _stringDataBase = null;
    private EnumLanguage _nowLanguage;

    public event Action UpdateLanguageCallback;
    public event Action UpdateFontReferenceCallback;

    public EnumLanguage nowLanguage
    {
        get
        {
            return _nowLanguage;
        }

        // Clearing the cache and unloading fonts before the callbacks lets listeners that call
        // GetLocalizationString or GetFontReference get data for the new language. Setting the
        // same language again still runs every step.
        set
        {
            _nowLanguage = value;

            _stringDataBase = null;

            SRResources.Fonts.UnloadAll();

            if (null != UpdateLanguageCallback)
            {
                UpdateLanguageCallback();
            }

            if (null != UpdateFontReferenceCallback)
            {
                UpdateFontReferenceCallback();
            }
        }
    }

    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// Returns the first row whose LocKey parses to nowLanguage. It returns null outside play mode
    /// or when no row matches, and then each lookup repeats this scan.
    /// </summary>
    private Dictionary<string, string> _GetStringDataBase()
    {
        StringDataBaseView dataBase = null;
        if (Application.isPlaying)
        {
            dataBase = GoogleDataLinker.Instance.stringDataBaseView;
        } 
        else if(null == dataBase)
        {
            // for editor
            Debug.LogWarning("GetLocalizationString Editor no find StringDataBaseView");
            return null;
        }

        for (int i = 0; i < dataBase.datas.Count; i++)
        {
            var data = string.Empty;
            if (dataBase.datas[i].TryGetValue(lockey, out data))
            {
                try
                {
                    // A value that is not a member name throws here; the catch logs it and the
                    // scan moves on to the next row.
                    EnumLanguage tempLanguage = (EnumLanguage)Enum.Parse(typeof(EnumLanguage), data);
                    if (nowLanguage == tempLanguage)
                        return dataBase.datas[i];
                }
                catch
                {
                    Debug.LogError("Localization Google LocKey Error: " + data);
                }
            }
        }

        return null;
    }

    public string GetLocalizationString(string locKey)
    {
        if (null == _stringDataBase)
        {
            _stringDataBase = _GetStringDataBase();
        }

        if (null == _stringDataBase)
        {
            Debug.LogError("no Find StringDataBase");
            return errorKey;
        }
        
        var value = string.Empty;
        if (!_stringDataBase.TryGetValue(locKey, out value))
        {
            Debug.LogError("GetLocalizationString no find key:" + locKey);
            return errorKey;
        }

        // For CHS, each pair in the first row of the translate table is applied in turn, so later
        // pairs also act on text produced by earlier ones.
        if(nowLanguage == EnumLanguage.CHS)
        {
            var translateDB = GoogleDataLinker.Instance.translateCHSView.datas[0];
            foreach(var pair in translateDB)
            {
                value = value.Replace(pair.Key, pair.Value);
            }
        }

        return value;
    }

    /// <summary>
    /// The outer key is a language name compared with each row's LocKey text. Inner pairs overwrite
    /// existing keys or add new ones.
    /// </summary>
    public void UpdateLocalizationStrings(IDictionary<string, IDictionary<string, string>> stringDatas)
    {
        StringDataBaseView dataBase = GoogleDataLinker.Instance.stringDataBaseView;

        foreach (var data in dataBase.datas)
        {
            var locData = string.Empty;
            if (!data.TryGetValue(lockey, out locData))
            {
                Debug.LogError("Unknown Language is Google Data.");
                continue;
            }

            if (!stringDatas.ContainsKey(locData))
            {
                Debug.Log("Unknown Language in Setting.");
                continue;
            }

            var updateString = stringDatas[locData];

            foreach (var pair in updateString)
            {
                if (data.ContainsKey(pair.Key))
                {
                    data[pair.Key] = pair.Value;
                }
                else
                {
                    data.Add(pair.Key, pair.Value);
                }
            }
        }
    }

    /// <summary>
    /// False for the listed CJK languages and true for every other value.
    /// </summary>
    public bool CheckRoman()
    {
        switch(nowLanguage)
        {
            case EnumLanguage.CHT:
            case EnumLanguage.CHS:
            case EnumLanguage.JP:
            case EnumLanguage.KR:
            case EnumLanguage.JP_SWITCH:
                return false;
        }

        return true;
    }

    /// <summary>
    /// Each CJK language gets its own Noto Sans font, and JP_SWITCH shares the JP font. Every other
    /// language falls back to Envy Coder Pro.
    /// </summary>
    public Font GetFontReference()
    {
        switch (nowLanguage)
        {
            case EnumLanguage.CHS:
                return SRResources.Fonts.NotoSansSC_Regular.Load();

            case EnumLanguage.CHT:
                return SRResources.Fonts.NotoSansTC_Regular.Load();

            case EnumLanguage.JP:
            case EnumLanguage.JP_SWITCH:
                return SRResources.Fonts.NotoSansJP_Regular.Load();

            case EnumLanguage.KR:
                return SRResources.Fonts.NotoSansKR_Regular.Load();
        }

        return SRResources.Fonts.Envy_Coder_Pro.Load();
    }
}
