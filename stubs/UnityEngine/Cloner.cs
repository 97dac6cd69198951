// Stand-in for Unity's Instantiate: deep-clones a GameObject tree, copying serialized fields with in-tree references remapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        private static readonly object Skip = new object();
        private static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

        // What a clone copies: the serialized fields of project types, every field of the engine's own components
        // (minus the object model's bookkeeping, of which only Behaviour's enabled flag is serialized).
        private static List<FieldInfo> CloneFields(Type type)
        {
            if (fieldCache.TryGetValue(type, out List<FieldInfo> cached))
            {
                return cached;
            }
            var list = new List<FieldInfo>(Placeholders.SerializedFields(type));
            for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != null; t = t.BaseType)
            {
                if ((t.Namespace ?? "").StartsWith("UnityEngine"))
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!list.Contains(f))
                        {
                            list.Add(f);
                        }
                    }
                }
            }
            return fieldCache[type] = list;
        }

        internal static GameObject CloneGameObject(GameObject original, Transform parent, bool worldPositionStays)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(original, map);
            clone.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, pair.Value, map, 0);
                }
            }
            if (parent == null)
            {
                clone.inScene = true;
                PlayerLoop.roots.Add(clone);
                // The root clone keeps the original's world position, but its rotation stays the
                // original's local one. Unity gives a parentless clone the original's world
                // rotation as well.
                clone.transform.position = original.transform.position;
                clone.HierarchyActiveChanged(false);
            }
            else
            {
                clone.transform.parentTransform = null;
                clone.transform.SetParent(parent, false);
                // Only the world position carries over. Unity's Instantiate with
                // instantiateInWorldSpace true also keeps the original's world rotation and scale.
                if (worldPositionStays)
                {
                    clone.transform.position = original.transform.position;
                }
            }
            return clone;
        }

        // Builds the clone tree outside the scene, without running any message.
        private static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name, false) { isBlank = original.isBlank, tag = original.tag, layer = original.layer };
            if (!original.activeSelf)
            {
                go.SetActive(false);
            }
            map[original] = go;
            Transform from = original.transform, to = go.transform;
            map[from] = to;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.localEulerAngles = from.localEulerAngles;
            if (from is RectTransform rf && to is RectTransform rt)
            {
                rt.sizeDelta = rf.sizeDelta;
                rt.pivot = rf.pivot;
                rt.anchorMin = rf.anchorMin;
                rt.anchorMax = rf.anchorMax;
            }
            foreach (Component c in original.components)
            {
                if (c is Transform || c.isDestroyed)
                {
                    continue;
                }
                Type type = c.GetType();
                var copy = (Component)(type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true)
                    : RuntimeHelpers.GetUninitializedObject(type));
                copy.gameObject = go;
                go.components.Add(copy);
                if (copy is MonoBehaviour mb)
                {
                    PlayerLoop.behaviours.Add(mb);
                }
                map[c] = copy;
            }
            foreach (Transform child in from.children)
            {
                GameObject childClone = CloneTree(child.gameObject, map);
                childClone.transform.parentTransform = to;
                to.children.Add(childClone.transform);
            }
            return go;
        }

        private static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in from is Component ? CloneFields(from.GetType()) : new List<FieldInfo>(Placeholders.SerializedFields(from.GetType())))
            {
                object v = Copy(f.GetValue(from), f.FieldType, map, depth);
                if (!ReferenceEquals(v, Skip))
                {
                    f.SetValue(to, v);
                }
            }
        }

        // Unity's serialized copy: references into the cloned tree are remapped, containers and [Serializable] objects copied.
        private static object Copy(object v, Type fieldType, Dictionary<Object, Object> map, int depth)
        {
            if (v == null)
            {
                return null;
            }
            if (v is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            }
            Type t = v.GetType();
            if (t.IsValueType || v is string)
            {
                return v;
            }
            if (v is Array a && t.GetArrayRank() == 1)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    object e = Copy(a.GetValue(i), t.GetElementType(), map, depth + 1);
                    copy.SetValue(ReferenceEquals(e, Skip) ? null : e, i);
                }
                return copy;
            }
            if (Placeholders.IsList(t))
            {
                var copy = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v)
                {
                    object e = Copy(item, t.GetGenericArguments()[0], map, depth + 1);
                    copy.Add(ReferenceEquals(e, Skip) ? null : e);
                }
                return copy;
            }
            // A UnityEvent field becomes a new empty event, so no listeners carry over. Unity's
            // Instantiate copies the event's persistent listeners.
            if (v is Events.UnityEventBase)
            {
                return Activator.CreateInstance(t, true);
            }
            if (depth < 7 && Placeholders.IsSerializableClass(t))
            {
                object copy = Activator.CreateInstance(t, true);
                CopyFields(v, copy, map, depth + 1);
                return copy;
            }
            return Skip;
        }
    }
}
