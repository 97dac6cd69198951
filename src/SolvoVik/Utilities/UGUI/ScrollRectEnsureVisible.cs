using UnityEngine;
using UnityEngine.UI;

namespace SolvoVik.Utilities.UGUI
{
    /// <summary>
    /// Scrolls a list so that an item (or the list entry holding it) comes into the middle of the view.
    /// </summary>
    public class ScrollRectEnsureVisible : MonoBehaviour
    {
        public ScrollRect scrollRect;

        public void CenterOnItem(RectTransform target)
        {
            if (target == null || scrollRect == null || scrollRect.content == null)
            {
                return;
            }
            Transform content = scrollRect.content;
            Transform entry = target;
            while (entry.parent != null && entry.parent != content)
            {
                entry = entry.parent;
            }
            if (entry.parent != content)
            {
                return;
            }
            int count = content.childCount;
            float position = count > 1 ? (float)entry.GetSiblingIndex() / (count - 1) : 0f;
            scrollRect.normalizedPosition = new Vector2(position, 1f - position);
        }
    }
}
