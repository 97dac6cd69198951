// Replacement for Beebyte Obfuscator: the marker attributes only (nothing is obfuscated here).
using System;

namespace Beebyte.Obfuscator
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public class SkipAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public class SkipRenameAttribute : Attribute
    {
    }
}
