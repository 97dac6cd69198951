/// <summary>
/// Two post modes, normal and free.
/// </summary>
public enum EnumPostMode
{
    NORMAL,
    FREE
}
