/// <summary>
/// The pre-rate-us UI with its enter, yes and no actions.
/// </summary>
public enum EnumPreRateUsList
{
    UI_PreRateUs,
    Enter,
    Yes,
    No
}
