/// <summary>
/// Room buttons from telescope to about, plus the prop and its IAP.
/// </summary>
public enum EnumRoomButton
{
    TelescopeButton,
    DatabaseButton,
    ShopButton,
    OptionButton,
    AboutButton,
    Prop,
    PropIAP
}
