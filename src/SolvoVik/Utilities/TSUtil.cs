/*
 * Static helpers for placing prefabs under a parent, running a callback after a delay, the end of
 * the frame or the next frame, stepping an index around a ring, and parsing hex color strings. The
 * wait helpers only return an IEnumerator, and nothing runs until the caller passes it to
 * StartCoroutine.
 */
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

namespace SolvoVik.Utilities
{
    public static class TSUtil
    {
        /// <summary>
        /// Instantiates a prefab under a parent, keeping its world position.
        /// </summary>
        public static GameObject Instantiate(GameObject prefab, Transform parent)
        {
            return UnityEngine.Object.Instantiate(prefab, parent);
        }

        /// <summary>
        /// Instantiates a UI prefab under a parent, keeping its local layout (anchors, position, scale).
        /// </summary>
        public static GameObject InstantiateForUGUI(this GameObject prefab, Transform parent)
        {
            // Passing false for worldPositionStays keeps the prefab's local RectTransform values
            // relative to the new parent instead of preserving its world placement.
            return UnityEngine.Object.Instantiate(prefab, parent, false);
        }

        public static IEnumerator WaitForSeconds(float seconds, Action callback)
        {
            yield return new WaitForSeconds(seconds);
            if (callback != null)
            {
                callback();
            }
        }

        public static IEnumerator WaitForEndOfFrame(Action callback)
        {
            yield return new WaitForEndOfFrame();
            if (callback != null)
            {
                callback();
            }
        }

        public static IEnumerator WaitForNextFrame(Action callback)
        {
            // Yielding null resumes the coroutine on the next frame.
            yield return null;
            if (callback != null)
            {
                callback();
            }
        }

        public static int GetNextIndexWrap(int index, int count)
        {
            if (count <= 0)
            {
                return 0;
            }
            // Steps past the last index back to the first: index 4 with count 5 gives 5 % 5 = 0.
            return (index + 1) % count;
        }

        public static int GetPreviousIndexWrap(int index, int count)
        {
            if (count <= 0)
            {
                return 0;
            }
            // Adding count keeps the left operand non-negative, so C#'s % does not return a
            // negative value: index 0 with count 5 gives 4 % 5 = 4.
            return (index - 1 + count) % count;
        }

        /// <summary>
        /// "#RRGGBB", "RRGGBB" or "RRGGBBAA" to a Color (white when the text is not a color).
        /// </summary>
        public static Color HexToColor(string hex)
        {
            if (string.IsNullOrEmpty(hex))
            {
                return Color.white;
            }
            hex = hex.Trim().TrimStart('#');
            uint value;
            if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
            {
                return Color.white;
            }
            if (hex.Length == 6)
            {
                // A six-digit color gets full opacity appended as the low byte: "FF0000" becomes
                // 0xFF0000FF, which is read back as red 1, green 0, blue 0, alpha 1.
                value = (value << 8) | 0xFF;
            }
            return new Color(((value >> 24) & 0xFF) / 255f, ((value >> 16) & 0xFF) / 255f, ((value >> 8) & 0xFF) / 255f, (value & 0xFF) / 255f);
        }
    }
}
