using UnityEngine;

namespace SolvoVik.Utilities.UGUI
{
    /// <summary>
    /// Shows the hotkey hint of the controller in use: keyboard keys or gamepad buttons.
    /// </summary>
    public class UIHotkeySwitcher : MonoBehaviour
    {
        public GameObject mouseKeyboardHotkey;
        public GameObject joystickHotkey;

        public void OnResetPlatformCtrl(EnumPlatformControl control)
        {
            if (mouseKeyboardHotkey != null)
            {
                mouseKeyboardHotkey.SetActive(control == EnumPlatformControl.MOUSE_KEYBOARD);
            }
            if (joystickHotkey != null)
            {
                joystickHotkey.SetActive(control == EnumPlatformControl.JOYSTICK);
            }
        }
    }
}
