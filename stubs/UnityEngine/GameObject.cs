// Stand-in for Unity's GameObject: components, activation (Awake/OnEnable/OnDisable), tag, Find, blank prefabs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Each GameObject keeps its transform at components[0], and a scene object is added to
    /// PlayerLoop.roots. Changes to activation walk the hierarchy and run Activate or Deactivate on
    /// its MonoBehaviours. Destruction tears down behaviours in reverse hierarchy order, then
    /// detaches the object and flags every object and component below it as destroyed.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;
        internal bool inScene = true;       // false for prefab templates (Resources.Load), which sit outside the scene
        internal bool isBlank;              // blank prefab: GetComponent<T>() adds a T when it has none
        internal bool keepOnLoad;           // DontDestroyOnLoad
        /// <summary>
        /// Tag is a plain field here, so any string is stored, unlike Unity, which throws when a
        /// tag that is not defined is assigned.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            // Every GameObject here starts with a RectTransform, while a GameObject made in Unity
            // gets a plain Transform.
            var rt = new RectTransform();
            rt.gameObject = this;
            components.Add(rt);
            if (inScene)
            {
                PlayerLoop.roots.Add(this);
            }
        }

        // A template outside the scene (what Resources.Load<GameObject> cannot find).
        internal static GameObject CreateBlankTemplate(string name) => new GameObject(name, false) { isBlank = true };

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;

        public bool activeInHierarchy
        {
            get
            {
                if (!active || isDestroyed)
                {
                    return false;
                }
                Transform p = transform.parent;
                return p == null ? inScene : p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value || isDestroyed)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            HierarchyActiveChanged(was);
        }

        // Runs Awake/OnEnable or OnDisable through the hierarchy when activeInHierarchy changed.
        internal void HierarchyActiveChanged(bool wasActive)
        {
            bool now = activeInHierarchy;
            if (now == wasActive)
            {
                return;
            }
            foreach (GameObject go in transform.SelfAndDescendants().Select(t => t.gameObject).ToList())
            {
                if ((go != this && !go.active) || go.activeInHierarchy != now)
                {
                    continue;
                }
                foreach (Component c in go.components.ToList())
                {
                    if (c is MonoBehaviour mb)
                    {
                        if (now)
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
        }

        public bool CompareTag(string tag) => this.tag == tag;
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
            {
                throw new ArgumentException("AddComponent: cannot add " + componentType.Name);
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                return transform;
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (t != null && !t.IsAbstract && GetComponents(t).Length == 0)
                    {
                        AddComponent(t);
                    }
                }
            }
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb)
            {
                PlayerLoop.behaviours.Add(mb);
                if (activeInHierarchy)
                {
                    mb.Activate();
                }
            }
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            if (c.isDestroyed)
            {
                return;
            }
            if (c is Transform)
            {
                DestroyNow();
                return;
            }
            if (c is MonoBehaviour mb)
            {
                mb.Teardown();
            }
            components.Remove(c);
            c.isDestroyed = true;
        }

        private static bool WantsAutoAdd(Type type)
        {
            return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface && !type.ContainsGenericParameters;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.isDestroyed)
                {
                    return c;
                }
            }
            if (isBlank && !isDestroyed && WantsAutoAdd(type))
            {
                // the prefab held it with its data, even on an object that sleeps
                Component added = AddComponent(type);
                (added as MonoBehaviour)?.Fill();
                return added;
            }
            return null;
        }

        public T[] GetComponents<T>() => GetComponents(typeof(T)).Cast<T>().ToArray();
        public Component[] GetComponents(Type type) => components.Where(c => type.IsInstanceOfType(c) && !c.isDestroyed).ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);

        // On a blank prefab with no such component, the object itself gets one (as GetComponent does).
        public Component GetComponentInChildren(Type type, bool includeInactive = false)
        {
            return GetComponentsInChildren(type, includeInactive).FirstOrDefault() ?? (isBlank ? GetComponent(type) : null);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var found = new List<Component>();
            foreach (Transform t in transform.SelfAndDescendants())
            {
                if (includeInactive || t.gameObject.activeInHierarchy)
                {
                    found.AddRange(t.gameObject.GetComponents(type));
                }
            }
            return found.ToArray();
        }

        public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (t.gameObject.activeInHierarchy)
                {
                    Component c = t.gameObject.GetComponents(type).FirstOrDefault();
                    if (c != null)
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (Transform t in transform.SelfAndDescendants().ToList())
            {
                if (!t.gameObject.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in t.gameObject.components.ToList())
                {
                    if (c is MonoBehaviour mb && !mb.isDestroyed)
                    {
                        received |= Messages.SendByName(mb, methodName, parameter);
                    }
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
            }
        }

        // Finds an active GameObject by name, or by path ("Root/Child") from a root.
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject root in PlayerLoop.roots.ToList())
                {
                    if (root.name != rootName || root.isDestroyed)
                    {
                        continue;
                    }
                    Transform t = slash < 0 ? root.transform : root.transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy)
                    {
                        return t.gameObject;
                    }
                }
                return null;
            }
            return PlayerLoop.AllGameObjects(true).FirstOrDefault(go => go.name == name);
        }

        // Immediate destruction of this object and its children (OnDisable, OnDestroy), then removal from the scene.
        internal void DestroyNow()
        {
            if (isDestroyed)
            {
                return;
            }
            foreach (Transform t in transform.SelfAndDescendants().Reverse().ToList())
            {
                GameObject go = t.gameObject;
                foreach (Component c in go.components.ToList())
                {
                    if (c is MonoBehaviour mb)
                    {
                        mb.Teardown();
                    }
                }
            }
            transform.DetachFromParent();
            foreach (Transform t in transform.SelfAndDescendants().ToList())
            {
                t.gameObject.isDestroyed = true;
                foreach (Component c in t.gameObject.components)
                {
                    c.isDestroyed = true;
                }
            }
        }
    }
}
