/// <summary>
/// Two room animations: the blackout and the first launch.
/// </summary>
public enum EnumRoomAni
{
    BLACKOUT,
    FIRSTLAUNCH
}
