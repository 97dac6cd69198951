/// <summary>
/// The version UI, with enter and a choice of free or purchase.
/// </summary>
public enum EnumSelectUIList
{
    UI_Version,
    Enter,
    Free,
    Purchase
}
