/// <summary>
/// Tutorial steps in order; MAX sits last and is passed to the space HUD when entering space.
/// </summary>
public enum EnumTutorialLv
{
    MOVE,
    REPOSITION,
    SCAN,
    SCAN_AGAIN,
    SCAN_SUCCESS,
    MAX
}
