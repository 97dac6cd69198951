/*
 * Wraps a string-keyed object dictionary behind an indexer that returns CVal, a struct whose
 * implicit conversions let callers read and write string, int, float and bool values directly. A
 * missing key reads as a CVal holding null. The int and bool conversions turn null into 0 and
 * false, the string conversion gives null, and float goes through Convert.ToSingle, which returns
 * 0 for null.
 */
using System;
using System.Collections.Generic;
using Object = System.Object;
using UnityEngine;

namespace PELTARO
{
    [AutobuildTableSpecialNode]
    public class ConfigDic
    {
        public struct CVal
        {
            public Object val;

            public CVal(Object o)
            {
                val = o;
            }

            public static implicit operator string(CVal v)
            {
                return (string)v.val;
            }

            public static implicit operator CVal(string v)
            {
                return new CVal(v);
            }

            public static implicit operator int(CVal v)
            {
                // The value must be a boxed int; any other boxed type, such as a long, throws
                // InvalidCastException.
                return (int)(v.val ?? 0);
            }

            public static implicit operator CVal(int v)
            {
                return new CVal(v);
            }

            public static implicit operator float(CVal v)
            {
                // Accepts any convertible number or numeric string, so a stored double 1.5 reads
                // as 1.5f.
                return Convert.ToSingle(v.val);
            }

            public static implicit operator CVal(float v)
            {
                return new CVal(v);
            }

            public static implicit operator bool(CVal v)
            {
                return (bool)(v.val ?? false);
            }

            public static implicit operator CVal(bool v)
            {
                return new CVal(v);
            }
        }

        [AutobuildTableIgnore]
        public System.Type ManagerType;

        [AutobuildTableIgnore]
        public Dictionary<string, object> m_config = new Dictionary<string, object>();

        public ConfigDic(Type mgrtype)
        {
            ManagerType = mgrtype;
        }

        public CVal this[string key]
        {
            get {
                if (m_config.ContainsKey(key))
                {
                    return new CVal(m_config[key]);
                }
                else
                {
                    // The string cast picks the string conversion, which yields a CVal with null
                    // val.
                    return (CVal)(string)null;
                }
            }
            set {
                // Adds the key or overwrites it, storing the boxed val.
                if (m_config.ContainsKey(key))
                {
                    m_config[key] = value.val;
                }
                else
                {
                    m_config.Add(key, value.val);
                }
            }
        }
    }
}
