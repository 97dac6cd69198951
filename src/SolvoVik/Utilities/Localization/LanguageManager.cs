using UnityEngine;

namespace SolvoVik.Utilities.Localization
{
    /// <summary>
    /// The languages offered to the player and how each is shown in a language list.
    /// </summary>
    public class LanguageManager : MonoBehaviour
    {
        public EnumLanguage[] supportedLanguages = { EnumLanguage.EN, EnumLanguage.CHS };

        public EnumLanguage[] GetSupportedLanguages()
        {
            return supportedLanguages;
        }

        public string GetLanguageGameObjectName(EnumLanguage language)
        {
            return "Language_" + language;
        }

        /// <summary>
        /// The language's own name.
        /// </summary>
        public string GetLanguageTextTitle(EnumLanguage language)
        {
            switch (language)
            {
                case EnumLanguage.EN:
                    return "English";
                case EnumLanguage.CHS:
                    return "简体中文";
                case EnumLanguage.CHT:
                    return "繁體中文";
                case EnumLanguage.JP:
                case EnumLanguage.JP_SWITCH:
                    return "日本語";
                case EnumLanguage.KR:
                    return "한국어";
            }
            return language.ToString();
        }
    }
}
