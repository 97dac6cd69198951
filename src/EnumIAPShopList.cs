/// <summary>
/// The shop UI, with or without tabs, and its enter, leave, purchase, restore and equip actions.
/// </summary>
public enum EnumIAPShopList
{
    UI_Shop,
    UI_ShopNoTab,
    Enter,
    EnterNoRepeat,
    Leave,
    Purchase,
    Restore,
    Equip
}
