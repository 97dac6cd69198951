// Stand-in for Unity's immediate-mode GUI: OnGUI's labels/buttons/fields are recorded for `show`; `tap TEXT` presses a button once.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        private static List<string> drawing = new List<string>();
        internal static List<string> lastFrame = new List<string>();
        internal static bool inOnGUI;
        internal static string pendingTap;
        internal static bool tapConsumed;
        public static Color color { get; set; } = Color.white;
        public static int depth { get; set; }
        internal static void BeginFrame() => drawing = new List<string>();
        internal static void EndFrame() => lastFrame = drawing;

        internal static void Reset()
        {
            drawing = new List<string>();
            lastFrame = new List<string>();
            pendingTap = null;
            tapConsumed = false;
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

        public static bool Button(Rect position, string text) => Pressed(text);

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
        public static void Label(string text, params GUILayoutOption[] options) => GUI.Record(text);
        public static bool Button(string text, params GUILayoutOption[] options) => GUI.Pressed(text);

        public static string TextField(string text, params GUILayoutOption[] options)
        {
            GUI.Record(text);
            return text;
        }

        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
    }
}
