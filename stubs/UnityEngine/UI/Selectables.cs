// Stand-in for uGUI's interactive controls (UnityEngine.UI): Selectable, Button, Scrollbar, InputField, ScrollRect.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IPointerDownHandler
    {
        protected Selectable() { }
        public bool interactable { get; set; } = true;
        public virtual bool IsInteractable() => interactable;

        // A press selects the control (as with Unity's automatic navigation).
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (IsActive() && IsInteractable() && EventSystem.current != null)
            {
                EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            }
        }
    }

    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        protected Button() { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        private void Press()
        {
            if (IsActive() && IsInteractable())
            {
                onClick.Invoke();
            }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                Press();
            }
        }

        public virtual void OnSubmit(BaseEventData eventData) => Press();
    }

    public class Scrollbar : Selectable
    {
        private float current;
        protected Scrollbar() { }

        public float value
        {
            get { return current; }
            set { current = Math.Max(0f, Math.Min(1f, value)); }
        }
    }

    public class InputField : Selectable
    {
        [Serializable]
        public class SubmitEvent : UnityEvent<string>
        {
        }

        [Serializable]
        public class OnChangeEvent : UnityEvent<string>
        {
        }

        private string current = "";
        protected InputField() { }
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();

        // Setting the text raises onValueChanged when it changes (as in Unity).
        public string text
        {
            get { return current; }
            set
            {
                string v = value ?? "";
                if (v != current)
                {
                    current = v;
                    onValueChanged.Invoke(v);
                }
            }
        }

        // The typed `type NAME TEXT` action: the player types the text and ends the edit.
        internal void TypeAndEndEdit(string value)
        {
            text = value;
            onEndEdit.Invoke(current);
        }
    }

    public class ScrollRect : UIBehaviour
    {
        private RectTransform contentRect;
        protected ScrollRect() { }
        public RectTransform viewport { get; set; }
        /// <summary>
        /// Only stored when set, and it starts at (0, 1). Unity instead computes it from where the
        /// content sits and moves the content when it is assigned.
        /// </summary>
        public Vector2 normalizedPosition { get; set; } = new Vector2(0f, 1f);

        // A scene would name the content; here a blank child "Content" stands in when none was set.
        public RectTransform content
        {
            get
            {
                if (contentRect == null)
                {
                    var go = new GameObject("Content");
                    go.transform.SetParent(transform, false);
                    contentRect = (RectTransform)go.transform;
                }
                return contentRect;
            }
            set { contentRect = value; }
        }

        public float verticalNormalizedPosition
        {
            get { return normalizedPosition.y; }
            set { normalizedPosition = new Vector2(normalizedPosition.x, value); }
        }
    }
}
