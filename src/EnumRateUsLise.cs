/// <summary>
/// The rate-us UI with its enter, yes and no actions.
/// </summary>
public enum EnumRateUsLise
{
    UI_RateUs,
    Enter,
    Yes,
    No
}
