// Replacement for TypeSafe (Stompy Robot): a typed resource path; Load() is Resources.Load<T>(path).
using UnityEngine;

namespace TypeSafe
{
    public class Resource<T> : IResource where T : UnityEngine.Object
    {
        private T _loaded;

        public Resource(string name, string path)
        {
            Name = name;
            Path = path;
        }

        public string Name { get; private set; }

        public string Path { get; private set; }

        public T Load()
        {
            _loaded = Resources.Load<T>(Path);
            return _loaded;
        }

        public void Unload()
        {
            if (_loaded != null && !(_loaded is GameObject))
            {
                Resources.UnloadAsset(_loaded);
            }
            _loaded = null;
        }
    }
}
