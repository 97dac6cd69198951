/// <summary>
/// The control UI: enter, select keyboard or pad, then confirm or cancel.
/// </summary>
public enum EnumSelectGamepad
{
    UI_Control,
    Enter,
    Select,
    Keyboard,
    Pad,
    Confirm,
    Cancel
}
