using UnityEngine;
using UnityEngine.EventSystems;

namespace SolvoVik.Utilities.MultiPlatform
{
    /// <summary>
    /// The standalone input module with a joystick-driven mouse cursor: when it is used and not locked,
    /// the right stick ("HorizontalAlt", "VerticalAlt") moves the cursor over the screen.
    /// </summary>
    public class TSStandaloneInputModule : StandaloneInputModule
    {
        public bool IsUsingJoyStickMouse;
        public bool IsJoyStickMouseLocked;
        public float joyStickMouseSpeed = 800f;

        private Vector2 _cursorPosition;

        protected override void OnEnable()
        {
            base.OnEnable();
            ResetCursorPosition();
        }

        public override void Process()
        {
            base.Process();
            if (!IsUsingJoyStickMouse || IsJoyStickMouseLocked)
            {
                return;
            }
            float step = joyStickMouseSpeed * Time.unscaledDeltaTime;
            _cursorPosition.x = Mathf.Clamp(_cursorPosition.x + Input.GetAxis("HorizontalAlt") * step, 0f, Screen.width);
            _cursorPosition.y = Mathf.Clamp(_cursorPosition.y + Input.GetAxis("VerticalAlt") * step, 0f, Screen.height);
        }

        /// <summary>
        /// The cursor's height on the screen from -1 (bottom) to 1 (top).
        /// </summary>
        public float GetJoystickMouseNormalizedYPosition()
        {
            if (Screen.height <= 0)
            {
                return 0f;
            }
            return _cursorPosition.y / Screen.height * 2f - 1f;
        }

        public void ResetCursorPosition()
        {
            _cursorPosition = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
        }
    }
}
