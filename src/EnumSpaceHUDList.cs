/// <summary>
/// The space HUD UI and its guide entries, including the first-time ones.
/// </summary>
public enum EnumSpaceHUDList
{
    UI_SpaceHUD,
    Guide2,
    FirstGuide2,
    FirstGuide3
}
