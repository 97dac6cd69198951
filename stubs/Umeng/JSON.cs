// Stand-in for the Umeng SDK's JSON values (its SimpleJSON nodes): they only hold values to print.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Umeng
{
    public abstract class JSONNode
    {
    }

    public class JSONString : JSONNode
    {
        private readonly string _value;

        public JSONString(string value)
        {
            _value = value;
        }

        public override string ToString()
        {
            return Newtonsoft.Json.JsonConvert.ToString(_value);
        }
    }

    public class JSONNumber : JSONNode
    {
        private readonly double _value;

        public JSONNumber(double value)
        {
            _value = value;
        }

        public override string ToString()
        {
            return _value.ToString(CultureInfo.InvariantCulture);
        }
    }

    public class JSONBool : JSONNode
    {
        private readonly bool _value;

        public JSONBool(bool value)
        {
            _value = value;
        }

        public override string ToString()
        {
            return _value ? "true" : "false";
        }
    }

    public class JSONObject : JSONNode
    {
        private readonly List<KeyValuePair<string, JSONNode>> _items = new List<KeyValuePair<string, JSONNode>>();

        public void Add(string key, JSONNode value)
        {
            // A repeated key is kept twice and printed twice, while SimpleJSON's Add replaces the
            // earlier value.
            _items.Add(new KeyValuePair<string, JSONNode>(key, value));
        }

        public override string ToString()
        {
            var text = new StringBuilder("{");
            foreach (var item in _items)
            {
                if (text.Length > 1)
                {
                    text.Append(',');
                }
                text.Append(Newtonsoft.Json.JsonConvert.ToString(item.Key)).Append(':').Append(item.Value);
            }
            return text.Append('}').ToString();
        }
    }
}
