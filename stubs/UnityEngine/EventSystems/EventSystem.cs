// Stand-in for Unity's EventSystem, UIBehaviour, input modules and EventTrigger (UnityEngine.EventSystems).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public class EventSystem : UIBehaviour
    {
        private static readonly List<EventSystem> systems = new List<EventSystem>();
        private GameObject selected;
        protected EventSystem() { }
        public bool sendNavigationEvents { get; set; } = true;
        public GameObject currentSelectedGameObject => selected;
        public bool alreadySelecting { get; private set; }

        // The first enabled EventSystem (null after PlayerLoop.Reset).
        public static EventSystem current
        {
            get { return systems.Count > 0 ? systems[0] : null; }
            // Setting null empties the list, and a system that is not yet registered is put at the
            // front; Unity only moves a system that is already registered to the front and logs an
            // error for any other value, null included.
            set
            {
                systems.Remove(value);
                if (value == null)
                {
                    systems.Clear();
                    return;
                }
                systems.Insert(0, value);
            }
        }

        public BaseInputModule currentInputModule => GetComponents<BaseInputModule>().FirstOrDefault(m => m.isActiveAndEnabled);

        // Sends OnDeselect to the old selection and OnSelect to the new one.
        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            if (alreadySelecting)
            {
                Debug.LogError("Attempting to select " + selected + " while already selecting an object.");
                return;
            }
            if (selected == this.selected)
            {
                return;
            }
            alreadySelecting = true;
            ExecuteEvents.Execute(this.selected, pointer, ExecuteEvents.deselectHandler);
            this.selected = selected;
            ExecuteEvents.Execute(selected, pointer, ExecuteEvents.selectHandler);
            alreadySelecting = false;
        }

        public void SetSelectedGameObject(GameObject selected) => SetSelectedGameObject(selected, new BaseEventData(this));

        protected override void OnEnable()
        {
            if (!systems.Contains(this))
            {
                systems.Add(this);
            }
        }

        protected override void OnDisable() => systems.Remove(this);

        protected virtual void Update()
        {
            if (current == this)
            {
                // This runs the first active and enabled module only; Unity also ticks every
                // module each frame and switches to a module only if that module says it should
                // activate.
                currentInputModule?.Process();
            }
        }
    }

    public abstract class BaseInputModule : UIBehaviour
    {
        protected EventSystem eventSystem => GetComponent<EventSystem>();
        public abstract void Process();
    }

    public abstract class PointerInputModule : BaseInputModule
    {
    }

    // Sends UpdateSelected, then Move (arrow keys) or Submit/Cancel (Return/Escape typed as `key`) to the selected object.
    public class StandaloneInputModule : PointerInputModule
    {
        protected StandaloneInputModule() { }

        public override void Process()
        {
            // No mouse or touch input is processed, and with nothing selected the method returns
            // at once; Unity's module still handles pointer events then.
            GameObject selected = eventSystem != null ? eventSystem.currentSelectedGameObject : null;
            if (selected == null)
            {
                return;
            }
            var data = new BaseEventData(eventSystem);
            ExecuteEvents.Execute(selected, data, ExecuteEvents.updateSelectedHandler);
            if (!eventSystem.sendNavigationEvents || data.used)
            {
                return;
            }
            var axis = new AxisEventData(eventSystem) { moveVector = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical")) };
            // Any nonzero horizontal value wins over vertical, and there is no dead zone or repeat
            // delay, so Move is sent every frame the axis is held; Unity picks the larger axis
            // past a 0.6 dead zone and repeats only after a delay.
            axis.moveDir = axis.moveVector.x != 0f ? (axis.moveVector.x > 0f ? MoveDirection.Right : MoveDirection.Left)
                : axis.moveVector.y != 0f ? (axis.moveVector.y > 0f ? MoveDirection.Up : MoveDirection.Down) : MoveDirection.None;
            if (axis.moveDir != MoveDirection.None)
            {
                ExecuteEvents.Execute(selected, axis, ExecuteEvents.moveHandler);
                return;
            }
            if (Input.GetButtonDown("Submit"))
            {
                ExecuteEvents.Execute(selected, data, ExecuteEvents.submitHandler);
            }
            if (Input.GetButtonDown("Cancel"))
            {
                ExecuteEvents.Execute(selected, data, ExecuteEvents.cancelHandler);
            }
        }
    }

    public enum EventTriggerType
    {
        PointerEnter = 0,
        PointerExit = 1,
        PointerDown = 2,
        PointerUp = 3,
        PointerClick = 4,
        Drag = 5,
        Drop = 6,
        Scroll = 7,
        UpdateSelected = 8,
        Select = 9,
        Deselect = 10,
        Move = 11,
        InitializePotentialDrag = 12,
        BeginDrag = 13,
        EndDrag = 14,
        Submit = 15,
        Cancel = 16
    }

    // Delivers each event to its `triggers` entries; the handlers are virtual so a subclass can override them.
    public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler,
        IPointerClickHandler, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IDropHandler,
        IScrollHandler, IUpdateSelectedHandler, ISelectHandler, IDeselectHandler, IMoveHandler, ISubmitHandler, ICancelHandler
    {
        [Serializable]
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        [Serializable]
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        [SerializeField]
        private List<Entry> m_Delegates;
        protected EventTrigger() { }

        public List<Entry> triggers
        {
            get { return m_Delegates ?? (m_Delegates = new List<Entry>()); }
            set { m_Delegates = value; }
        }

        private void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (Entry e in triggers.ToArray())
            {
                if (e.eventID == id && e.callback != null)
                {
                    e.callback.Invoke(eventData);
                }
            }
        }

        public virtual void OnPointerEnter(PointerEventData eventData) => Execute(EventTriggerType.PointerEnter, eventData);
        public virtual void OnPointerExit(PointerEventData eventData) => Execute(EventTriggerType.PointerExit, eventData);
        public virtual void OnDrag(PointerEventData eventData) => Execute(EventTriggerType.Drag, eventData);
        public virtual void OnDrop(PointerEventData eventData) => Execute(EventTriggerType.Drop, eventData);
        public virtual void OnPointerDown(PointerEventData eventData) => Execute(EventTriggerType.PointerDown, eventData);
        public virtual void OnPointerUp(PointerEventData eventData) => Execute(EventTriggerType.PointerUp, eventData);
        public virtual void OnPointerClick(PointerEventData eventData) => Execute(EventTriggerType.PointerClick, eventData);
        public virtual void OnSelect(BaseEventData eventData) => Execute(EventTriggerType.Select, eventData);
        public virtual void OnDeselect(BaseEventData eventData) => Execute(EventTriggerType.Deselect, eventData);
        public virtual void OnScroll(PointerEventData eventData) => Execute(EventTriggerType.Scroll, eventData);
        public virtual void OnMove(AxisEventData eventData) => Execute(EventTriggerType.Move, eventData);
        public virtual void OnUpdateSelected(BaseEventData eventData) => Execute(EventTriggerType.UpdateSelected, eventData);
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) => Execute(EventTriggerType.InitializePotentialDrag, eventData);
        public virtual void OnBeginDrag(PointerEventData eventData) => Execute(EventTriggerType.BeginDrag, eventData);
        public virtual void OnEndDrag(PointerEventData eventData) => Execute(EventTriggerType.EndDrag, eventData);
        public virtual void OnSubmit(BaseEventData eventData) => Execute(EventTriggerType.Submit, eventData);
        public virtual void OnCancel(BaseEventData eventData) => Execute(EventTriggerType.Cancel, eventData);
    }
}
