/// <summary>
/// The post mode UI with its enter and select actions.
/// </summary>
public enum EnumPostModeSelectList
{
    UI_PostMode,
    Enter,
    Select
}
