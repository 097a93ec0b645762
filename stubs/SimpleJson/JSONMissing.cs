// Small working replacement for the SimpleJson library, written for this client (not the original).
using System.Collections.Generic;
using System.Text;

namespace SimpleJson
{
    /// <summary>
    /// Stands for a key or index that is not there. It compares equal to null and reads as empty,
    /// 0 or false. Writing into it creates the real node and attaches it to the parent; after that
    /// this placeholder forwards to the real node.
    /// </summary>
    internal sealed class JSONMissing : JSONNode
    {
        private readonly JSONNode _parent;
        private readonly string _key;
        private JSONNode _target;

        /// <param name="parent">Where to attach on first write; may be null (then nothing is attached).</param>
        /// <param name="key">The key in the parent; null means append to the parent as an array.</param>
        internal JSONMissing(JSONNode parent, string key)
        {
            _parent = parent;
            _key = key;
        }

        public override JSONNode this[string key]
        {
            get
            {
                return _target != null ? _target[key] : new JSONMissing(this, key);
            }
            set
            {
                Materialize(new JSONClass())[key] = value;
            }
        }

        public override JSONNode this[int index]
        {
            get
            {
                return _target != null ? _target[index] : new JSONMissing(this, null);
            }
            set
            {
                Materialize(new JSONArray())[index] = value;
            }
        }

        public override string Value
        {
            get
            {
                return _target != null ? _target.Value : string.Empty;
            }
            set
            {
                if (_target != null)
                {
                    _target.Value = value;
                }
                else
                {
                    Materialize(new JSONData(value));
                }
            }
        }

        public override int Count
        {
            get
            {
                return _target != null ? _target.Count : 0;
            }
        }

        public override IEnumerable<string> Keys
        {
            get
            {
                return _target != null ? _target.Keys : base.Keys;
            }
        }

        public override JSONArray AsArray
        {
            get
            {
                return _target != null ? _target.AsArray : null;
            }
        }

        internal override bool IsNullLike
        {
            get
            {
                return _target == null;
            }
        }

        public override bool ContainsKey(string key)
        {
            return _target != null && _target.ContainsKey(key);
        }

        public override void Add(string key, JSONNode item)
        {
            JSONNode container = key == null ? (JSONNode)new JSONArray() : new JSONClass();
            Materialize(container).Add(key, item);
        }

        public override IEnumerator<JSONNode> GetEnumerator()
        {
            return _target != null ? _target.GetEnumerator() : base.GetEnumerator();
        }

        internal override JSONNode Resolve()
        {
            return _target != null ? _target : this;
        }

        internal override void WriteTo(StringBuilder builder)
        {
            if (_target != null)
            {
                _target.WriteTo(builder);
            }
            else
            {
                builder.Append("null");
            }
        }

        /// <summary>
        /// Returns the real node, creating it from the given one and attaching it on first use.
        /// </summary>
        private JSONNode Materialize(JSONNode created)
        {
            if (_target != null)
            {
                return _target;
            }

            _target = created;
            if (_parent != null)
            {
                if (_key != null)
                {
                    _parent[_key] = created;
                }
                else
                {
                    _parent.Add(created);
                }
            }
            return _target;
        }
    }
}
