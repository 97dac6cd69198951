using UnityEngine;

namespace SolvoVik.Utilities.GoogleData
{
    /// <summary>
    /// The asset that sets up the static fonts made from the sheets' texts.
    /// </summary>
    public class StaticFontMakerSetting : ScriptableObject
    {
    }
}
