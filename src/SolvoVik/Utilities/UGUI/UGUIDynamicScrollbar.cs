/*
 * Shows or hides a scrollbar by comparing the ScrollRect content's height with its viewport, or
 * with the ScrollRect's own rect when no viewport is set, and can also snap the list back to the
 * top.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SolvoVik.Utilities.UGUI
{
    /// <summary>
    /// Shows a list's scrollbar only while its content is taller than the view.
    /// </summary>
    public class UGUIDynamicScrollbar : MonoBehaviour
    {
        public ScrollRect scrollRect;
        public Scrollbar scrollbar;

        public void UpdateScrollBar(bool isResetPosition = true)
        {
            if (scrollRect == null || scrollbar == null)
            {
                return;
            }
            // Forcing a canvas update first makes the rect heights reflect layout changes made
            // this frame.
            Canvas.ForceUpdateCanvases();
            RectTransform view = scrollRect.viewport != null ? scrollRect.viewport : scrollRect.transform as RectTransform;
            bool isScrollable = scrollRect.content != null && view != null && scrollRect.content.rect.height > view.rect.height;
            scrollbar.gameObject.SetActive(isScrollable);
            if (isResetPosition)
            {
                // A vertical normalized position of 1 is the top of the content.
                scrollRect.verticalNormalizedPosition = 1f;
            }
        }
    }
}
