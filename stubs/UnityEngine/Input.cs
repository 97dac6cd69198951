// Stand-in for Unity's Input: keys come from the typed `key` action (one frame); no touches, no tilt.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keys come only from Press and count for exactly one frame. Both down and up read that one
    /// set, and the axes read it with no smoothing.
    /// </summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        // A typed key is pressed and released within the next frame: GetKeyDown and GetKeyUp are true in it.
        internal static void Press(KeyCode key) => pending.Add(key);

        internal static void BeginFrame()
        {
            pressed.Clear();
            pressed.UnionWith(pending);
            pending.Clear();
        }

        internal static void EndFrame() => pressed.Clear();

        internal static void Reset()
        {
            pending.Clear();
            pressed.Clear();
        }

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetKeyUp(KeyCode key) => pressed.Contains(key);

        // Unity's default virtual buttons.
        private static bool Button(string button)
        {
            switch (button)
            {
                case "Submit":
                    return pressed.Contains(KeyCode.Return) || pressed.Contains(KeyCode.KeypadEnter) || pressed.Contains(KeyCode.JoystickButton0);
                case "Cancel":
                    return pressed.Contains(KeyCode.Escape) || pressed.Contains(KeyCode.JoystickButton1);
                default:
                    // An unknown button name gives false here, unlike Unity, which throws an
                    // ArgumentException for a button that is not set up in the input settings.
                    return false;
            }
        }

        public static bool GetButtonDown(string buttonName) => Button(buttonName);
        public static bool GetButtonUp(string buttonName) => Button(buttonName);

        /// <summary>
        /// Unity's GetAxis eases keyboard input toward its target over several frames, while here
        /// it jumps straight to the raw -1, 0 or 1.
        /// </summary>
        public static float GetAxis(string axisName) => GetAxisRaw(axisName);

        // Horizontal/Vertical from the arrow keys and A/D/W/S pressed this frame; other axes rest at 0.
        public static float GetAxisRaw(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal":
                    return Axis(KeyCode.RightArrow, KeyCode.D) - Axis(KeyCode.LeftArrow, KeyCode.A);
                case "Vertical":
                    return Axis(KeyCode.UpArrow, KeyCode.W) - Axis(KeyCode.DownArrow, KeyCode.S);
                default:
                    // Unity throws an ArgumentException for an axis that is not set up, while this
                    // stub returns 0.
                    return 0f;
            }
        }

        private static float Axis(KeyCode a, KeyCode b) => pressed.Contains(a) || pressed.Contains(b) ? 1f : 0f;

        public static int touchCount => 0;
        public static Touch GetTouch(int index) => default(Touch);
        public static Vector3 acceleration => Vector3.zero;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Clear = 12,
        Return = 13,
        Pause = 19,
        Escape = 27,
        Space = 32,
        Quote = 39,
        Comma = 44,
        Minus = 45,
        Period = 46,
        Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        Semicolon = 59,
        Equals = 61,
        LeftBracket = 91,
        Backslash = 92,
        RightBracket = 93,
        BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod = 266,
        KeypadDivide = 267,
        KeypadMultiply = 268,
        KeypadMinus = 269,
        KeypadPlus = 270,
        KeypadEnter = 271,
        KeypadEquals = 272,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Insert = 277,
        Home = 278,
        End = 279,
        PageUp = 280,
        PageDown = 281,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308,
        Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
        JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5,
        JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11,
        JoystickButton12, JoystickButton13, JoystickButton14, JoystickButton15, JoystickButton16, JoystickButton17,
        JoystickButton18, JoystickButton19
    }
}
