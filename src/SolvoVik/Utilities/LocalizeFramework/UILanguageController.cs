using System;
using UnityEngine;
using UnityEngine.UI;
using SolvoVik.Utilities.Localization;

namespace SolvoVik.Utilities.LocalizeFramework
{
    /// <summary>
    /// The language selection screen (UILangauge prefab): one button a supported language, named and titled by the
    /// LanguageManager; a click hands the language to the callback and closes the screen.
    /// </summary>
    public class UILanguageController : MonoBehaviour
    {
        public GameObject languageBtnPrefab;
        public Transform languageBtnGroup;

        private Action<EnumLanguage> _onSelect;

        public void Show(Action<EnumLanguage> callback)
        {
            _onSelect = callback;
            gameObject.SetActive(true);

            LanguageManager languageManager = Singleton<LanguageManager>.Instance;
            foreach (EnumLanguage language in languageManager.GetSupportedLanguages())
            {
                GameObject button = Instantiate(languageBtnPrefab, languageBtnGroup, false);
                button.name = languageManager.GetLanguageGameObjectName(language);
                button.GetComponentInChildren<Text>(true).text = languageManager.GetLanguageTextTitle(language);

                EnumLanguage buttonLanguage = language;
                EventTriggerListener.AssignClickAndSubmit(button, obj => _OnLanguageClick(buttonLanguage));
            }
        }

        private void _OnLanguageClick(EnumLanguage language)
        {
            if (null == _onSelect)
            {
                return;
            }

            Action<EnumLanguage> callback = _onSelect;
            _onSelect = null;
            Destroy(gameObject);
            callback(language);
        }
    }
}
