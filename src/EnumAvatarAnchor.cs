public enum EnumAvatarAnchor
{
}
