/// <summary>
/// An enum with no named values, so a variable of it defaults to zero.
/// </summary>
public enum EnumAsk
{
}
