/// <summary>
/// The option UI and its actions, including keyboard or pad control.
/// </summary>
public enum EnumOption
{
    UI_Option,
    Enter,
    Control,
    Keyboard,
    Pad,
    PadCancel
}
