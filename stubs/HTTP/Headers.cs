// Replacement for UniWeb's HTTP.Headers: a list of header name/value pairs (names compared case-insensitively).
using System;
using System.Collections.Generic;

namespace HTTP
{
    public class Headers
    {
        private readonly List<KeyValuePair<string, string>> _items = new List<KeyValuePair<string, string>>();

        public void Add(string name, string value)
        {
            _items.Add(new KeyValuePair<string, string>(name, value));
        }

        public void Set(string name, string value)
        {
            _items.RemoveAll(item => string.Equals(item.Key, name, StringComparison.OrdinalIgnoreCase));
            Add(name, value);
        }

        public bool Contains(string name)
        {
            return _items.Exists(item => string.Equals(item.Key, name, StringComparison.OrdinalIgnoreCase));
        }

        public string Get(string name)
        {
            var found = _items.Find(item => string.Equals(item.Key, name, StringComparison.OrdinalIgnoreCase));
            return found.Value;
        }

        public IEnumerable<KeyValuePair<string, string>> All
        {
            get { return _items; }
        }
    }
}
