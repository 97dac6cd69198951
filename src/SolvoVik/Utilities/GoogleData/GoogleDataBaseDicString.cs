using System.Collections.Generic;

namespace SolvoVik.Utilities.GoogleData
{
    /// <summary>
    /// Sheet rows as plain key -> text dictionaries (e.g. one row a language: {"LocKey": "EN", "UI_Title": "..."}).
    /// </summary>
    public class GoogleDataBaseDicString : GoogleDataBase<Dictionary<string, string>>
    {
    }
}
