// Stand-in for Unity's immediate-mode GUI: OnGUI's labels/buttons/fields are recorded for `show`; `tap TEXT` presses a button once,
// `type LABEL TEXT` fills the text field after that label once.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// During OnGUI, every label, button and text field is appended to the frame's list, and
    /// EndFrame publishes it as lastFrame. A pending tap fires the first button with exactly that
    /// text and is then cleared. A label whose text plus a space begins the pending type string
    /// sets what the next text field returns.
    /// </summary>
    public static class GUI
    {
        private static List<string> drawing = new List<string>();
        internal static List<string> lastFrame = new List<string>();
        internal static bool inOnGUI;
        internal static string pendingTap;
        internal static bool tapConsumed;
        internal static string pendingType;
        internal static bool typeConsumed;
        private static string typedText;
        public static Color color { get; set; } = Color.white;
        public static int depth { get; set; }
        internal static void BeginFrame()
        {
            drawing = new List<string>();
            typedText = null;
        }
        internal static void EndFrame() => lastFrame = drawing;

        internal static void Reset()
        {
            drawing = new List<string>();
            lastFrame = new List<string>();
            pendingTap = null;
            tapConsumed = false;
            pendingType = null;
            typeConsumed = false;
            typedText = null;
            color = Color.white;
            depth = 0;
        }

        internal static void Record(string line)
        {
            if (inOnGUI)
            {
                drawing.Add(line);
            }
        }

        internal static bool Pressed(string text)
        {
            Record("[" + text + "]");
            if (inOnGUI && pendingTap != null && pendingTap == text)
            {
                pendingTap = null;
                tapConsumed = true;
                return true;
            }
            return false;
        }

        // A label: when the pending `type LABEL TEXT` starts with it, the next text field gets TEXT.
        internal static void Labelled(string text)
        {
            Record(text);
            bool named = inOnGUI && pendingType != null && pendingType.StartsWith(text + " ");
            typedText = named ? pendingType.Substring(text.Length + 1) : null;
        }

        internal static string Typed(string text)
        {
            if (inOnGUI && typedText != null)
            {
                text = typedText;
                typedText = null;
                pendingType = null;
                typeConsumed = true;
            }
            Record(text);
            return text;
        }

        public static bool Button(Rect position, string text) => Pressed(text);

        /// <summary>
        /// The body is empty, so nothing is drawn or recorded here, while Unity draws the texture
        /// during a repaint.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { }
    }

    public sealed class GUILayoutOption
    {
        internal readonly float value;
        internal GUILayoutOption(float value) => this.value = value;
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float width) => new GUILayoutOption(width);
        public static GUILayoutOption Height(float height) => new GUILayoutOption(height);
        public static void Label(string text, params GUILayoutOption[] options) => GUI.Labelled(text);
        public static bool Button(string text, params GUILayoutOption[] options) => GUI.Pressed(text);

        public static string TextField(string text, params GUILayoutOption[] options) => GUI.Typed(text);

        /// <summary>
        /// The layout groups are empty, so positions and GUILayoutOption sizes have no effect.
        /// </summary>
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
    }
}
