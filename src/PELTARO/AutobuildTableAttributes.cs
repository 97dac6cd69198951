/*
 * Declares two memberless marker attributes, one for fields and one for classes, each allowed once
 * and not inherited.
 */
using System;

namespace PELTARO
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class AutobuildTableIgnore : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class AutobuildTableSpecialNode : Attribute
    {
    }
}
