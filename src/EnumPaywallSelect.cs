/// <summary>
/// Paywall choices: purchase, enter the shop, or buy.
/// </summary>
public enum EnumPaywallSelect
{
    Purchase,
    EnterShop,
    Buy
}
