using UnityEngine;
using UnityEngine.UI;

namespace SolvoVik.Utilities.UGUI
{
    /// <summary>
    /// Scrolls the ScrollRect on this object with the mouse wheel.
    /// </summary>
    public class UGUIScrollMouseWheel : MonoBehaviour
    {
        public float scrollSpeed = 0.1f;

        private ScrollRect _scrollRect;

        private void Awake()
        {
            _scrollRect = GetComponent<ScrollRect>();
        }

        private void Update()
        {
            float axis = Input.GetAxis("Mouse ScrollWheel");
            if (_scrollRect == null || Mathf.Approximately(axis, 0f))
            {
                return;
            }
            _scrollRect.verticalNormalizedPosition = Mathf.Clamp01(_scrollRect.verticalNormalizedPosition + axis * scrollSpeed);
        }

        /// <summary>
        /// Back to the top of the list.
        /// </summary>
        public void Reset()
        {
            if (_scrollRect != null)
            {
                _scrollRect.verticalNormalizedPosition = 1f;
            }
        }
    }
}
