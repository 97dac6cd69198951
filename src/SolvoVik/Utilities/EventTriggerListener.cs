/*
 * Forwards pointer click, pointer down, pointer enter, select and submit events from a GameObject
 * to Action delegates, each of which receives that GameObject. Get finds or adds the component, so
 * each object has one listener. AssignClickAndSubmit points click and submit at the same handler,
 * so mouse activation and keyboard or gamepad activation behave alike. An unset delegate turns its
 * event into a no-op.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace SolvoVik.Utilities
{
    /// <summary>
    /// An EventTrigger that hands the UI events of its GameObject to plain delegates.
    /// </summary>
    public class EventTriggerListener : EventTrigger
    {
        public Action<GameObject> onClick;
        public Action<GameObject> onDown;
        public Action<GameObject> onEnter;
        public Action<GameObject> onSelect;
        public Action<GameObject> onSubmit;

        /// <summary>
        /// Reuses an existing listener, so repeated calls share one component and later assignments
        /// replace the earlier delegates.
        /// </summary>
        public static EventTriggerListener Get(GameObject go)
        {
            var listener = go.GetComponent<EventTriggerListener>();
            if (listener == null)
            {
                listener = go.AddComponent<EventTriggerListener>();
            }
            return listener;
        }

        /// <summary>
        /// The same handler for a click and for a submit (keyboard / gamepad).
        /// </summary>
        public static void AssignClickAndSubmit(GameObject go, Action<GameObject> handler)
        {
            var listener = Get(go);
            // Plain assignment, not +=, so any click and submit handlers set before are replaced.
            listener.onClick = handler;
            listener.onSubmit = handler;
        }

        /// <summary>
        /// The base method is not called, so EventTrigger entries configured for a click do not run
        /// here; only onClick does.
        /// </summary>
        public override void OnPointerClick(PointerEventData eventData)
        {
            if (onClick != null)
            {
                onClick(gameObject);
            }
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            if (onDown != null)
            {
                onDown(gameObject);
            }
        }

        public override void OnPointerEnter(PointerEventData eventData)
        {
            if (onEnter != null)
            {
                onEnter(gameObject);
            }
        }

        public override void OnSelect(BaseEventData eventData)
        {
            if (onSelect != null)
            {
                onSelect(gameObject);
            }
        }

        public override void OnSubmit(BaseEventData eventData)
        {
            if (onSubmit != null)
            {
                onSubmit(gameObject);
            }
        }
    }
}
