// Replacement for TypeSafe (Stompy Robot): a prefab entry of SRResources (a Resource<GameObject>).
using UnityEngine;

namespace TypeSafe
{
    public sealed class PrefabResource : Resource<GameObject>
    {
        public PrefabResource(string name, string path) : base(name, path)
        {
        }
    }
}
