// Stand-in for Unity's scene/prefab deserialization: fills a new MonoBehaviour's serialized fields with blank placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates what Unity's scene loading leaves in a new MonoBehaviour's serialized fields, once
    /// per component through MonoBehaviour.Fill. Null strings, arrays, lists and [Serializable]
    /// objects get blank values, as in Unity. Null fields of Object types, which Unity keeps as
    /// empty references unless a scene set them, get made-up objects instead: a blank child
    /// GameObject, a component of that type already on a root, a component on a new child, or a
    /// blank asset. The chain list leaves a field null when the component being filled is of that
    /// field's type.
    /// </summary>
    internal static class Placeholders
    {
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly List<Type> chain = new List<Type>();
        private static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        // The fields Unity serializes: public or [SerializeField], not static, [NonSerialized], readonly or const.
        internal static FieldInfo[] SerializedFields(Type type)
        {
            if (fieldCache.TryGetValue(type, out FieldInfo[] cached))
            {
                return cached;
            }
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                int at = 0;
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly && !f.IsLiteral
                        && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        list.Insert(at++, f);
                    }
                }
            }
            return fieldCache[type] = list.ToArray();
        }

        internal static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
                && t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System")
                && !t.ContainsGenericParameters && t.GetConstructor(Declared, null, Type.EmptyTypes, null) != null;
        }

        internal static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        // Called once, through MonoBehaviour.Fill.
        internal static void Fill(MonoBehaviour mb)
        {
            Type type = mb.GetType();
            chain.Add(type);
            try
            {
                foreach (FieldInfo f in SerializedFields(type))
                {
                    if ((f.DeclaringType.Namespace ?? "").StartsWith("UnityEngine"))
                    {
                        continue;
                    }
                    if (f.GetValue(mb) is Array slots && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        // an array the code sizes: the prefab held an object in each slot
                        for (int i = 0; i < slots.Length; i++)
                        {
                            if (slots.GetValue(i) == null)
                            {
                                slots.SetValue(Placeholder(mb, f.Name + "_" + i, f.FieldType.GetElementType()), i);
                            }
                        }
                        continue;
                    }
                    if (f.GetValue(mb) != null)
                    {
                        continue;
                    }
                    bool isObject = typeof(Object).IsAssignableFrom(f.FieldType);
                    if (isObject && f.IsDefined(typeof(HideInInspector), false))
                    {
                        continue; // set by code at run time: no editor could have put an object there
                    }
                    try
                    {
                        object value = isObject ? Placeholder(mb, f.Name, f.FieldType) : PlainValue(f.FieldType, 0);
                        if (value != null)
                        {
                            f.SetValue(mb, value);
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e);
                    }
                }
            }
            finally
            {
                chain.RemoveAt(chain.Count - 1);
            }
        }

        // What Unity gives a serialized field of a plain type: "" for strings, empty arrays/lists, new [Serializable] objects.
        private static object PlainValue(Type t, int depth)
        {
            if (t == typeof(string))
            {
                return "";
            }
            if (t.IsArray && t.GetArrayRank() == 1)
            {
                return Array.CreateInstance(t.GetElementType(), 0);
            }
            if (IsList(t))
            {
                return Activator.CreateInstance(t);
            }
            // Nesting of [Serializable] objects stops at depth 7 here, while Unity's serializer
            // goes down ten levels.
            if (depth < 7 && IsSerializableClass(t))
            {
                object o = Activator.CreateInstance(t, true);
                foreach (FieldInfo f in SerializedFields(t))
                {
                    if (f.GetValue(o) == null && !typeof(Object).IsAssignableFrom(f.FieldType))
                    {
                        object v = PlainValue(f.FieldType, depth + 1);
                        if (v != null)
                        {
                            f.SetValue(o, v);
                        }
                    }
                }
                return o;
            }
            return null;
        }

        private static object Placeholder(MonoBehaviour mb, string fieldName, Type t)
        {
            if (t.IsAbstract || t.IsInterface || t.ContainsGenericParameters || t == typeof(Object) || t == typeof(Component)
                || t == typeof(Behaviour) || t == typeof(MonoBehaviour))
            {
                return null;
            }
            if (t == typeof(GameObject))
            {
                return NewChild(mb, fieldName);
            }
            if (typeof(Component).IsAssignableFrom(t))
            {
                if (chain.Any(c => t.IsAssignableFrom(c)))
                {
                    return null;
                }
                if (!typeof(Transform).IsAssignableFrom(t))
                {
                    foreach (GameObject root in PlayerLoop.roots.ToList())
                    {
                        Component existing = root.isDestroyed ? null : root.GetComponents(t).FirstOrDefault();
                        if (existing != null)
                        {
                            return existing;
                        }
                    }
                }
                GameObject child = NewChild(mb, fieldName);
                return child.AddComponent(t);
            }
            Object asset = BlankAsset(t);
            if (asset != null)
            {
                asset.name = fieldName;
            }
            return asset;
        }

        private static GameObject NewChild(MonoBehaviour mb, string name)
        {
            var go = new GameObject(name) { isBlank = true };
            go.transform.SetParent(mb.transform, false);
            return go;
        }

        // A blank Sprite/Texture/AudioClip/Material/Font/ScriptableObject...; TextAsset stays null.
        internal static Object BlankAsset(Type t)
        {
            if (t.IsAbstract || t == typeof(TextAsset) || typeof(GameObject).IsAssignableFrom(t) || typeof(Component).IsAssignableFrom(t))
            {
                return null;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(t))
            {
                return ScriptableObject.CreateInstance(t);
            }
            if (t.GetConstructor(Declared, null, Type.EmptyTypes, null) == null)
            {
                return null;
            }
            return (Object)Activator.CreateInstance(t, true);
        }
    }
}
