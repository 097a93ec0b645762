// Small working replacement for the SimpleJson library, written for this client (not the original).
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJson
{
    /// <summary>
    /// Base of every JSON value. Reads that find nothing return a placeholder node that compares
    /// equal to null, so chains like node["a"]["b"] never throw.
    /// </summary>
    public abstract class JSONNode
    {
        public virtual JSONNode this[string key]
        {
            get
            {
                // A node without keys gives a placeholder attached to no parent here, so it
                // compares equal to null and anything later written into it is kept nowhere;
                // SimpleJSON's base indexer returns null instead.
                return new JSONMissing(null, key);
            }
            set
            {
            }
        }

        public virtual JSONNode this[int index]
        {
            get
            {
                // As with keys, a scalar read by index gives an unattached placeholder in this
                // stub rather than the null SimpleJSON returns.
                return new JSONMissing(null, null);
            }
            set
            {
            }
        }

        /// <summary>
        /// Text of a scalar; containers give their JSON text; missing and null nodes give "".
        /// </summary>
        public virtual string Value
        {
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }

        public virtual int Count
        {
            get
            {
                return 0;
            }
        }

        public virtual IEnumerable<string> Keys
        {
            get
            {
                return new string[0];
            }
        }

        public virtual JSONArray AsArray
        {
            get
            {
                return null;
            }
        }

        public int AsInt
        {
            get
            {
                string text = Value;
                int result;
                if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
                {
                    return result;
                }

                double number;
                if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                    return (int)number;
                }

                return 0;
            }
        }

        public float AsFloat
        {
            get
            {
                float result;
                return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out result)
                    ? result
                    : 0f;
            }
        }

        public double AsDouble
        {
            get
            {
                double result;
                return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out result)
                    ? result
                    : 0d;
            }
        }

        public bool AsBool
        {
            get
            {
                string text = Value;
                return string.Equals(text, "true", System.StringComparison.OrdinalIgnoreCase) || text == "1";
            }
        }

        /// <summary>
        /// True for the missing-key placeholder and for a JSON null; such nodes compare equal to null.
        /// </summary>
        internal virtual bool IsNullLike
        {
            get
            {
                return false;
            }
        }

        public virtual bool ContainsKey(string key)
        {
            return false;
        }

        public void Add(JSONNode item)
        {
            Add(null, item);
        }

        public virtual void Add(string key, JSONNode item)
        {
        }

        /// <summary>
        /// Array items or object values, in order; nothing for scalars and missing nodes.
        /// </summary>
        public virtual IEnumerator<JSONNode> GetEnumerator()
        {
            yield break;
        }

        internal abstract void WriteTo(StringBuilder builder);

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            WriteTo(builder);
            return builder.ToString();
        }

        public override bool Equals(object obj)
        {
            return this == obj;
        }

        public override int GetHashCode()
        {
            return IsNullLike ? 0 : base.GetHashCode();
        }

        public static bool operator ==(JSONNode a, object b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            bool aIsNull = ReferenceEquals(a, null) || a.IsNullLike;
            JSONNode otherNode = b as JSONNode;
            bool bIsNull = ReferenceEquals(b, null) || (!ReferenceEquals(otherNode, null) && otherNode.IsNullLike);
            return aIsNull && bIsNull;
        }

        public static bool operator !=(JSONNode a, object b)
        {
            return !(a == b);
        }

        public static implicit operator JSONNode(string value)
        {
            return value == null ? JSONData.CreateNull() : new JSONData(value);
        }

        public static implicit operator string(JSONNode node)
        {
            return node == null ? null : node.Value;
        }

        public static implicit operator JSONNode(int value)
        {
            return JSONData.CreateNumber(value.ToString(CultureInfo.InvariantCulture));
        }

        public static implicit operator JSONNode(long value)
        {
            return JSONData.CreateNumber(value.ToString(CultureInfo.InvariantCulture));
        }

        public static implicit operator JSONNode(float value)
        {
            return JSONData.CreateNumber(value, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static implicit operator JSONNode(double value)
        {
            return JSONData.CreateNumber(value, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static implicit operator JSONNode(bool value)
        {
            return JSONData.CreateBool(value);
        }

        /// <summary>
        /// Containers store a JSON null in place of a null or missing value, so output stays valid.
        /// </summary>
        internal static JSONNode Normalize(JSONNode item)
        {
            return item == null ? JSONData.CreateNull() : item.Resolve();
        }

        /// <summary>
        /// The node that really holds the data; a placeholder that was written into gives its target.
        /// </summary>
        internal virtual JSONNode Resolve()
        {
            return this;
        }

        internal static void WriteString(StringBuilder builder, string text)
        {
            builder.Append('"');
            foreach (char c in text)
            {
                switch (c)
                {
                    case '"':
                        builder.Append("\\\"");
                        break;
                    case '\\':
                        builder.Append("\\\\");
                        break;
                    case '\b':
                        builder.Append("\\b");
                        break;
                    case '\f':
                        builder.Append("\\f");
                        break;
                    case '\n':
                        builder.Append("\\n");
                        break;
                    case '\r':
                        builder.Append("\\r");
                        break;
                    case '\t':
                        builder.Append("\\t");
                        break;
                    default:
                        if (c < ' ')
                        {
                            builder.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            builder.Append(c);
                        }
                        break;
                }
            }
            builder.Append('"');
        }
    }
}
