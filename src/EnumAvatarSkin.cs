/// <summary>
/// Lists the six avatar skins that AvatarSkinBase matches against its art.
/// </summary>
public enum EnumAvatarSkin
{
    SKIN_1P,
    SKIN_2P,
    SKIN_3P,
    SKIN_4P,
    SKIN_5P,
    SKIN_6P
}
