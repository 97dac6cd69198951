using UnityEngine;

namespace SolvoVik.Utilities.LocalizeFramework
{
    /// <summary>
    /// The language selection screen (UILangauge prefab).
    /// </summary>
    public class UILanguageController : MonoBehaviour
    {
    }
}
