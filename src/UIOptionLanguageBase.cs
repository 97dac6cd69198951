/*
 * Unity component that pairs one EnumLanguage value with its frame, background and tab images and
 * title text.
 */
using SolvoVik.Utilities.Localization;
using UnityEngine;
using UnityEngine.UI;

public class UIOptionLanguageBase : MonoBehaviour
{
    public EnumLanguage language;
    public Image frame;
    public Image bg;
    public Image tab;
    public Text title;
}
