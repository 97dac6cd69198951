/*
 * Builds a value with its factory the first time Value is read and caches it; a separate flag
 * marks creation, so a null result is not rebuilt.
 */
using System;

namespace SolvoVik.Utilities
{
    /// <summary>
    /// A value made by its factory on first use.
    /// </summary>
    public class Lazy<T>
    {
        private readonly Func<T> _factory;
        private T _value;
        private bool _isCreated;

        public Lazy(Func<T> factory)
        {
            _factory = factory;
        }

        public T Value
        {
            get
            {
                if (!_isCreated)
                {
                    _value = _factory();
                    // The flag is set only after the factory returns, so a throwing factory is
                    // tried again on the next read.
                    _isCreated = true;
                }
                return _value;
            }
        }
    }
}
