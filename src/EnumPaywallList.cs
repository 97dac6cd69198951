/// <summary>
/// The paywall UI with its enter, purchase and no actions.
/// </summary>
public enum EnumPaywallList
{
    UI_Paywall,
    Enter,
    Purchase,
    No
}
