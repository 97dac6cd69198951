using UnityEngine;

namespace SolvoVik.Utilities.Attributes
{
    /// <summary>
    /// Shows a serialized field in the Inspector without letting it be edited.
    /// </summary>
    public class ReadOnlyAttribute : PropertyAttribute
    {
    }
}
