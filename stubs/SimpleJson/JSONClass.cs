// Small working replacement for the SimpleJson library, written for this client (not the original).
using System;
using System.Collections.Generic;
using System.Text;

namespace SimpleJson
{
    /// <summary>
    /// A JSON object that keeps its keys in insertion order. Reading a missing key gives a
    /// placeholder that joins this object once something is written into it.
    /// </summary>
    public class JSONClass : JSONNode
    {
        private readonly Dictionary<string, JSONNode> _values = new Dictionary<string, JSONNode>(StringComparer.Ordinal);
        private readonly List<string> _keys = new List<string>();

        public override JSONNode this[string key]
        {
            get
            {
                JSONNode value;
                if (key != null && _values.TryGetValue(key, out value))
                {
                    return value;
                }

                return new JSONMissing(this, key);
            }
            set
            {
                Add(key, value);
            }
        }

        public override string Value
        {
            get
            {
                return ToString();
            }
            set
            {
            }
        }

        public override int Count
        {
            get
            {
                return _keys.Count;
            }
        }

        public override IEnumerable<string> Keys
        {
            get
            {
                return new List<string>(_keys);
            }
        }

        public override bool ContainsKey(string key)
        {
            return key != null && _values.ContainsKey(key);
        }

        /// <summary>
        /// Sets the key, replacing an existing value in place. A null key gets a fresh unique key.
        /// </summary>
        public override void Add(string key, JSONNode item)
        {
            if (key == null)
            {
                key = Guid.NewGuid().ToString();
            }

            if (!_values.ContainsKey(key))
            {
                _keys.Add(key);
            }
            _values[key] = Normalize(item);
        }

        public override IEnumerator<JSONNode> GetEnumerator()
        {
            foreach (string key in _keys)
            {
                yield return _values[key];
            }
        }

        internal override void WriteTo(StringBuilder builder)
        {
            builder.Append('{');
            for (int i = 0; i < _keys.Count; i++)
            {
                if (i > 0)
                {
                    builder.Append(',');
                }
                WriteString(builder, _keys[i]);
                builder.Append(':');
                _values[_keys[i]].WriteTo(builder);
            }
            builder.Append('}');
        }
    }
}
