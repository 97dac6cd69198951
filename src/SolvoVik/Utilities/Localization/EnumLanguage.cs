namespace SolvoVik.Utilities.Localization
{
    /// <summary>
    /// Game languages; the names are the LocKey column values of the string sheet.
    /// </summary>
    public enum EnumLanguage
    {
        EN,
        CHS,
        CHT,
        JP,
        KR,
        JP_SWITCH,
        UNKNOWN
    }
}
