/// <summary>
/// Main menu UI pieces first, then its actions, such as start, continue and restart.
/// </summary>
public enum EnumMenuScreenList
{
    UI_Menu,
    UI_MenuButton,
    UI_StartReport,
    UI_Gift,
    Enter,
    Start,
    Continue,
    Restart,
    Survey,
    Merch
}
