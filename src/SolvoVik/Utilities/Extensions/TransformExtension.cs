using UnityEngine;

namespace SolvoVik.Utilities.Extensions
{
    public static class TransformExtension
    {
        /// <summary>
        /// The first descendant (at any depth, depth first) with that name, or null.
        /// </summary>
        public static Transform FindGrandChild(this Transform parent, string name)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                if (child.name == name)
                {
                    return child;
                }
                Transform found = child.FindGrandChild(name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
