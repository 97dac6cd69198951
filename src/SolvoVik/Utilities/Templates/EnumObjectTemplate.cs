using System;

namespace SolvoVik.Utilities.Templates
{
    /// <summary>
    /// A serializable pair of an enum value and the item set up for it.
    /// </summary>
    [Serializable]
    public class EnumObjectTemplate<T1, T2>
    {
        public T1 type;
        public T2 item;
    }
}
