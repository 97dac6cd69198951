/// <summary>
/// The social UI and its single enter action.
/// </summary>
public enum EnumSocialUI
{
    UI_Social,
    Enter
}
