/*
 * Implements the controller interface with Unity's legacy Input class. Axes come from named axes
 * in the project's Input Manager settings, most actions from a single key, and some from a key or
 * a joystick button. GetKeyDown and GetKeyUp are true only in the frame the change happens, so
 * callers must poll every frame or they miss presses.
 */
using UnityEngine;

namespace SolvoVik.Utilities.MultiPlatform
{
    /// <summary>
    /// The controls on a keyboard (and mouse wheel) or a gamepad: arrows / WASD / left stick move, the right stick
    /// ("HorizontalAlt", "VerticalAlt") moves too, a letter a menu, Submit (Return, A) submits and goes on,
    /// Backspace / B cancels (Escape is the device's back button), LB / RB or Q / E switch tabs.
    /// </summary>
    public class StandaloneControllerInput : IControllerInput
    {
        public float GetHorizontalAxis()
        {
            return Input.GetAxis("Horizontal");
        }

        public float GetVerticalAxis()
        {
            return Input.GetAxis("Vertical");
        }

        public float GetHorizontalAxisAlternative()
        {
            // HorizontalAlt and VerticalAlt are custom axis names; if the Input Manager does not
            // define them, Input.GetAxis throws an ArgumentException.
            return Input.GetAxis("HorizontalAlt");
        }

        public float GetVerticalAxisAlternative()
        {
            return Input.GetAxis("VerticalAlt");
        }

        public float GetRoomVerticalAxis()
        {
            // Reads the same Vertical axis as GetVerticalAxis, so both respond to the same keys
            // and stick.
            return Input.GetAxis("Vertical");
        }

        public float GetMouseScrollAxis()
        {
            // Gives the wheel's change in this frame, positive when scrolled up and zero when the
            // wheel is still.
            return Input.GetAxis("Mouse ScrollWheel");
        }

        public bool IsGoToSpaceButtonDown()
        {
            return Input.GetKeyDown(KeyCode.T);
        }

        public bool IsGoToRoomButtonDown()
        {
            return Input.GetKeyDown(KeyCode.R);
        }

        public bool IsDatabaseButtonDown()
        {
            return Input.GetKeyDown(KeyCode.B);
        }

        public bool IsSettingsButtonDown()
        {
            // Either the O key or joystick button 7 opens settings; each is checked on its own, so
            // one press on either device is enough.
            return Input.GetKeyDown(KeyCode.O) || Input.GetKeyDown(KeyCode.JoystickButton7);
        }

        public bool IsShopButtonDown()
        {
            return Input.GetKeyDown(KeyCode.P);
        }

        public bool IsSteamIapButtonDown()
        {
            return Input.GetKeyDown(KeyCode.I);
        }

        public bool IsAboutUsButtonDown()
        {
            return Input.GetKeyDown(KeyCode.U);
        }

        public bool IsLeaderBoardButtonDown()
        {
            return Input.GetKeyDown(KeyCode.L);
        }

        public bool IsAchievementButtonDown()
        {
            return Input.GetKeyDown(KeyCode.K);
        }

        public bool IsGameCenterButtonDown()
        {
            return Input.GetKeyDown(KeyCode.G);
        }

        public bool IsScanButtonDown()
        {
            // The space bar or joystick button 2 counts as a scan press.
            return Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.JoystickButton2);
        }

        public bool IsMissionListButtonDown()
        {
            return Input.GetKeyDown(KeyCode.M) || Input.GetKeyDown(KeyCode.JoystickButton3);
        }

        public bool IsResetPositionButtonDown()
        {
            return Input.GetKeyDown(KeyCode.C);
        }

        public bool IsFilterButtonDown()
        {
            return Input.GetKeyDown(KeyCode.F);
        }

        public bool IsHintButtonDown()
        {
            return Input.GetKeyDown(KeyCode.H);
        }

        public bool IsMissionSwitchButtonDown()
        {
            return Input.GetKeyDown(KeyCode.N);
        }

        public bool IsNextTabButtonUp()
        {
            // Tab switching fires on release, so holding E or joystick button 5 moves only one
            // tab.
            return Input.GetKeyUp(KeyCode.E) || Input.GetKeyUp(KeyCode.JoystickButton5);
        }

        public bool IsLastTabButtonUp()
        {
            return Input.GetKeyUp(KeyCode.Q) || Input.GetKeyUp(KeyCode.JoystickButton4);
        }

        public bool IsQuitButtonUp()
        {
            // Quitting is read on the release of F10 or joystick button 6.
            return Input.GetKeyUp(KeyCode.F10) || Input.GetKeyUp(KeyCode.JoystickButton6);
        }

        public bool IsNextButtonUp()
        {
            // Reads the same Submit button as IsSubmitButtonUp, so a caller that tests both in one
            // frame sees both true after a single release.
            return Input.GetButtonUp("Submit");
        }

        public bool IsSubmitButtonUp()
        {
            return Input.GetButtonUp("Submit");
        }

        public bool IsCancelButtonUp()
        {
            // Backspace and joystick button 1 both count, on release.
            return Input.GetKeyUp(KeyCode.Backspace) || Input.GetKeyUp(KeyCode.JoystickButton1);
        }
    }
}
