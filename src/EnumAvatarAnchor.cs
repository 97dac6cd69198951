/// <summary>
/// Where a hero wears cosmetics: Emeth gets both anchors, while Lisa gets only HEAD.
/// </summary>
public enum EnumAvatarAnchor
{
    HEAD,
    BODY
}
