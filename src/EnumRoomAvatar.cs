/// <summary>
/// The two room avatars; GameController uses this to choose between the hero's and the heroine's
/// talk.
/// </summary>
public enum EnumRoomAvatar
{
    HERO,
    HEROINE
}
