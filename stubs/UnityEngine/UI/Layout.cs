// Stand-in for uGUI's layout components (UnityEngine.UI): values held, no layout pass.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class LayoutElement : UIBehaviour
    {
        protected LayoutElement() { }
        public float minWidth { get; set; } = -1f;
        public float minHeight { get; set; } = -1f;
        public float preferredHeight { get; set; } = -1f;
    }

    public abstract class LayoutGroup : UIBehaviour
    {
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        protected HorizontalLayoutGroup() { }
    }

    /// <summary>
    /// Has no horizontalFit or verticalFit here; uGUI's fitter exposes both.
    /// </summary>
    public class ContentSizeFitter : UIBehaviour
    {
        protected ContentSizeFitter() { }
    }
}
