// Small working replacement for the SimpleJson library, written for this client (not the original).
using System.Collections.Generic;
using System.Text;

namespace SimpleJson
{
    /// <summary>
    /// A JSON list. Reading past the end gives a placeholder; writing past the end appends.
    /// </summary>
    public class JSONArray : JSONNode
    {
        private readonly List<JSONNode> _items = new List<JSONNode>();

        public override JSONNode this[int index]
        {
            get
            {
                if (index < 0 || index >= _items.Count)
                {
                    return new JSONMissing(this, null);
                }

                return _items[index];
            }
            set
            {
                if (index < 0 || index >= _items.Count)
                {
                    _items.Add(Normalize(value));
                }
                else
                {
                    _items[index] = Normalize(value);
                }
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
                return _items.Count;
            }
        }

        public override JSONArray AsArray
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Appends the item; an array has no keys, so the key is ignored.
        /// </summary>
        public override void Add(string key, JSONNode item)
        {
            _items.Add(Normalize(item));
        }

        public override IEnumerator<JSONNode> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        internal override void WriteTo(StringBuilder builder)
        {
            builder.Append('[');
            for (int i = 0; i < _items.Count; i++)
            {
                if (i > 0)
                {
                    builder.Append(',');
                }
                _items[i].WriteTo(builder);
            }
            builder.Append(']');
        }
    }
}
