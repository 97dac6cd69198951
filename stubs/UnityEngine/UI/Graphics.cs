// Stand-in for uGUI's graphics (UnityEngine.UI): Graphic, Image, RawImage, Text; values held, nothing drawn.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Holds uGUI graphic values and draws nothing. Text.preferredHeight is only the line count
    /// times fontSize, unlike uGUI, which measures the text with the font's layout.
    /// </summary>
    public abstract class Graphic : UIBehaviour
    {
        private static Material defaultMaterial;
        private Material customMaterial;

        public virtual Color color { get; set; } = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;

        public virtual Material material
        {
            get { return customMaterial ?? (defaultMaterial ?? (defaultMaterial = new Material { name = "Default UI Material" })); }
            set { customMaterial = value; }
        }

        public virtual void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        private float fill = 1f;
        protected Image() { }
        public Sprite sprite { get; set; }

        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Max(0f, Math.Min(1f, value)); }
        }

        // The sprite's size in pixels becomes the rect's size.
        public override void SetNativeSize()
        {
            if (sprite != null)
            {
                rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
            }
        }
    }

    public class RawImage : MaskableGraphic
    {
        protected RawImage() { }
        public Texture texture { get; set; }
    }

    public class Text : MaskableGraphic
    {
        private string current = "";
        protected Text() { }
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;

        public virtual string text
        {
            get { return current; }
            set { current = value ?? ""; }
        }

        // A plain estimate: each '\n'-separated line is fontSize high.
        public virtual float preferredHeight => current.Length == 0 ? 0f : current.Split('\n').Length * fontSize;
    }
}
