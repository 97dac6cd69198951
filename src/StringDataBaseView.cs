using UnityEngine;
using SolvoVik.Utilities;
using SolvoVik.Utilities.GoogleData;

/// <summary>
/// Empty subclass of GoogleDataBaseDicString; all behavior comes from the base class.
/// </summary>
public class StringDataBaseView : GoogleDataBaseDicString
{

}
