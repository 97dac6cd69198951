/// <summary>
/// The difficulty UI and its two actions, enter and select.
/// </summary>
public enum EnumMenuModeSelectList
{
    UI_Difficulty,
    Enter,
    Select
}
