// Stand-in for Unity's Object (UnityEngine.Object): names, ids, Destroy, Instantiate, Unity's "== null" after destroy.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Each object gets the next instance id from a static counter. Once destroyed, an object
    /// compares equal to null and converts to false, as in Unity.
    /// </summary>
    public class Object
    {
        private static int nextInstanceId;
        private int instanceId = ++nextInstanceId;
        private string objectName;
        internal bool isDestroyed;

        // A component's name is its GameObject's name.
        public string name
        {
            get { return this is Component c && c.owner != null ? c.owner.name : objectName ?? ""; }
            set
            {
                if (this is Component c && c.owner != null)
                {
                    c.owner.name = value;
                }
                else
                {
                    objectName = value;
                }
            }
        }

        public override string ToString() => name + " (" + GetType().FullName + ")";
        internal static bool IsAlive(Object o) => !ReferenceEquals(o, null) && !o.isDestroyed;
        public static implicit operator bool(Object o) => IsAlive(o);

        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = IsAlive(a), aliveB = IsAlive(b);
            if (!aliveA || !aliveB)
            {
                return !aliveA && !aliveB && (ReferenceEquals(a, null) || ReferenceEquals(b, null) || ReferenceEquals(a, b));
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other) => other is Object o ? this == o : other == null && !IsAlive(this);
        public override int GetHashCode() => instanceId;

        // Destroy is deferred to the end of the frame (or to t seconds later); DestroyImmediate is immediate.
        public static void Destroy(Object obj, float t = 0f)
        {
            if (IsAlive(obj))
            {
                PlayerLoop.ScheduleDestroy(obj, t);
            }
        }

        /// <summary>
        /// allowDestroyingAssets is ignored here, while Unity refuses to destroy an asset unless it
        /// is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false)
        {
            if (!IsAlive(obj))
            {
                return;
            }
            if (obj is GameObject go)
            {
                go.DestroyNow();
            }
            else if (obj is Component c)
            {
                c.gameObject.RemoveComponent(c);
            }
            else
            {
                obj.isDestroyed = true;
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : target as GameObject;
            if (go != null)
            {
                go.transform.root.gameObject.keepOnLoad = true;
            }
        }

        public static Object Instantiate(Object original) => Instantiate(original, null, false);
        public static Object Instantiate(Object original, Transform parent) => Instantiate(original, parent, false);

        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
        {
            if (!IsAlive(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            if (original is GameObject go)
            {
                return Cloner.CloneGameObject(go, parent, instantiateInWorldSpace);
            }
            if (original is Component c)
            {
                GameObject clone = Cloner.CloneGameObject(c.gameObject, parent, instantiateInWorldSpace);
                int index = c.gameObject.components.IndexOf(c);
                return clone.components[index];
            }
            // Any other Object is copied field by field, so its reference fields stay shared with
            // the original, whereas Unity copies the serialized data.
            Object copy = (Object)original.MemberwiseClone();
            copy.instanceId = ++nextInstanceId;
            copy.name = original.name + "(Clone)";
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original, null, false);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent, false);

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Instantiate((Object)original, parent, worldPositionStays);
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

        // The enabled components of that type on active objects, in scene order.
        public static Object[] FindObjectsOfType(Type type)
        {
            return PlayerLoop.AllGameObjects(true).SelectMany(go => go.components)
                .Where(c => type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)).ToArray();
        }
    }

    // Assets that Unity keeps in ScriptableObject form.
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            Messages.Send(so, "Awake");
            Messages.Send(so, "OnEnable");
            return so;
        }
    }
}
