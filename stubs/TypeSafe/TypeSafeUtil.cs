// Replacement for TypeSafe (Stompy Robot): the helpers the generated SRResources code calls on its tables.
using System.Collections.Generic;

namespace TypeSafe
{
    public static class TypeSafeUtil
    {
        public static List<Resource<TResource>> GetResourcesOfType<TResource>(IList<IResource> resources)
            where TResource : UnityEngine.Object
        {
            var list = new List<Resource<TResource>>();
            foreach (var resource in resources)
            {
                var typed = resource as Resource<TResource>;
                if (typed != null)
                {
                    list.Add(typed);
                }
            }
            return list;
        }

        public static void UnloadAll(IList<IResource> resources)
        {
            foreach (var resource in resources)
            {
                resource.Unload();
            }
        }
    }
}
