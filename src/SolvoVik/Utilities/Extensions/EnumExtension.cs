using System;

namespace SolvoVik.Utilities.Extensions
{
    public static class EnumExtension
    {
        /// <summary>
        /// Parses an enum value by name; false for an empty or unknown name.
        /// </summary>
        public static bool TryEnum<T>(this string name, out T value) where T : struct
        {
            value = default(T);
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            return Enum.TryParse(name.Trim(), out value) && Enum.IsDefined(typeof(T), value);
        }
    }
}
