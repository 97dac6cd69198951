/// <summary>
/// The control scheme in use; with JOYSTICK, MainController shows its cursor on Awake.
/// </summary>
public enum EnumPlatformControl
{
    MOUSE_KEYBOARD,
    JOYSTICK
}
