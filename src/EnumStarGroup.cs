/// <summary>
/// Star groups: main, sub, IAP and memory.
/// </summary>
public enum EnumStarGroup
{
    Main,
    Sub,
    Iap,
    Memory
}
