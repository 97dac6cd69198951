//------------------------------------------------------------------------------------
/// <summary>
/// Localization Text Updater
///     只改變特定Text中的字型字體
/// </summary>
//------------------------------------------------------------------------------------

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sets the font of the Text on this GameObject to the current language's font.
/// </summary>
public class LocalizationTextUpdater : MonoBehaviour
{

    void Awake()
    {
        // Applies the font at once, because the callback only fires on later language changes.
        UpdateFontReference();

        // Add UpdateFontReference in Callback
        LocalizationManager.Instance.UpdateFontReferenceCallback += UpdateFontReference;
    }

    void OnDestroy()
    {
        // Remove UpdateFontReference in Callback
        if (!LocalizationManager.applicationIsQuitting && null != LocalizationManager.Instance)
        {
            LocalizationManager.Instance.UpdateFontReferenceCallback -= UpdateFontReference;
        }
    }

    public void UpdateFontReference()
    {
        Text text = this.GetComponent<Text>();
        // Without a Text component the call does nothing.
        if (null != text)
        {
            text.font = LocalizationManager.Instance.GetFontReference();
        }
    }
}
