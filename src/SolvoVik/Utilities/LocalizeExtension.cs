using UnityEngine.UI;

namespace SolvoVik.Utilities
{
    /// <summary>
    /// Localized text of a key, from the LocalizationManager's string data.
    /// </summary>
    public static class LocalizeExtension
    {
        public static string ToLocalText(this string locKey)
        {
            return LocalizationManager.Instance.GetLocalizationString(locKey);
        }

        public static void SetLocalText(this Text text, string locKey)
        {
            text.text = locKey.ToLocalText();
        }
    }
}
