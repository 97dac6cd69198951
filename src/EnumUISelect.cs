/// <summary>
/// Two UI choices, free or unlock.
/// </summary>
public enum EnumUISelect
{
    Free,
    Unlock
}
