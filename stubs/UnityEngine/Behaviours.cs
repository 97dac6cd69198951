// Stand-in for Unity's Component, Behaviour and MonoBehaviour: lifecycle messages, coroutines, Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's component classes. Component lookups go to the owning GameObject. Changing
    /// enabled on an active MonoBehaviour calls Activate or Deactivate, which send Awake, OnEnable
    /// and OnDisable by reflection and queue Start on the PlayerLoop. Teardown stops coroutines and
    /// invokes, then sends OnDisable and OnDestroy. Coroutines and Invoke calls go through the
    /// Scheduler.
    /// </summary>
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
            internal set { owner = value; }
        }

        /// <summary>
        /// Gives null when the component has no owner, whereas in Unity a component is always
        /// attached and has a transform.
        /// </summary>
        public Transform transform => owner?.transform;

        public string tag
        {
            get { return owner.tag; }
            set { owner.tag = value; }
        }

        public bool CompareTag(string tag) => owner.tag == tag;
        public T GetComponent<T>() => owner.GetComponent<T>();
        public Component GetComponent(Type type) => owner.GetComponent(type);
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public Component[] GetComponents(Type type) => owner.GetComponents(type);
        public T GetComponentInChildren<T>(bool includeInactive = false) => owner.GetComponentInChildren<T>(includeInactive);
        public Component GetComponentInChildren(Type type, bool includeInactive = false) => owner.GetComponentInChildren(type, includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => owner.GetComponentsInChildren<T>(includeInactive);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => owner.GetComponentsInChildren(type, includeInactive);
        public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();
        public Component GetComponentInParent(Type type) => owner.GetComponentInParent(type);
        public void BroadcastMessage(string methodName, SendMessageOptions options) => owner.BroadcastMessage(methodName, null, options);
    }

    public class Behaviour : Component
    {
        [SerializeField]
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                if (this is MonoBehaviour mb && owner != null && owner.activeInHierarchy && !isDestroyed)
                {
                    if (value)
                    {
                        mb.Activate();
                    }
                    else
                    {
                        mb.Deactivate();
                    }
                }
            }
        }

        public bool isActiveAndEnabled => isEnabled && !isDestroyed && owner != null && owner.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool onEnableCalled;
        internal bool startQueued;
        private bool filled;

        // The scene data is filled once: before Awake, or at once when a blank object's GetComponent adds the component.
        internal void Fill()
        {
            if (!filled)
            {
                filled = true;
                Placeholders.Fill(this);
            }
        }

        // Awake (once, after placeholders are filled), then OnEnable when enabled; Start waits for the next frame.
        internal void Activate()
        {
            if (isDestroyed)
            {
                return;
            }
            if (!awoken)
            {
                awoken = true;
                Fill();
                Messages.Send(this, "Awake");
                if (isDestroyed || !owner.activeInHierarchy)
                {
                    return;
                }
            }
            if (enabled && !onEnableCalled)
            {
                onEnableCalled = true;
                Messages.Send(this, "OnEnable");
                if (!started && !startQueued)
                {
                    startQueued = true;
                    PlayerLoop.startQueue.Add(this);
                }
            }
        }

        internal void Deactivate()
        {
            if (!owner.activeInHierarchy)
            {
                Scheduler.StopAll(this);
            }
            if (onEnableCalled)
            {
                onEnableCalled = false;
                Messages.Send(this, "OnDisable");
            }
        }

        internal void Teardown()
        {
            if (isDestroyed)
            {
                return;
            }
            Scheduler.StopAll(this);
            Scheduler.CancelInvokes(this, null);
            if (onEnableCalled)
            {
                onEnableCalled = false;
                Messages.Send(this, "OnDisable");
            }
            if (awoken)
            {
                Messages.Send(this, "OnDestroy");
            }
            isDestroyed = true;
            PlayerLoop.behaviours.Remove(this);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (owner == null || !owner.activeInHierarchy || isDestroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return Scheduler.Start(this, routine);
        }

        public void StopCoroutine(IEnumerator routine) => Scheduler.Stop(this, c => c.routine == routine);
        public void StopCoroutine(Coroutine routine) => Scheduler.Stop(this, c => c == routine);
        public void StopAllCoroutines() => Scheduler.StopAll(this);
        public void Invoke(string methodName, float time) => Scheduler.AddInvoke(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Scheduler.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => Scheduler.CancelInvokes(this, null);
        public void CancelInvoke(string methodName) => Scheduler.CancelInvokes(this, methodName);
    }
}
