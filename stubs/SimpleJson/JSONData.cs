// Small working replacement for the SimpleJson library, written for this client (not the original).
using System.Text;

namespace SimpleJson
{
    /// <summary>
    /// A scalar: string, number, bool or null. It remembers which, so strings are written quoted
    /// and numbers and bools bare.
    /// </summary>
    public class JSONData : JSONNode
    {
        private enum Kind
        {
            String,
            Number,
            Bool,
            Null
        }

        private string _value;
        private Kind _kind;

        public JSONData(string value)
        {
            _value = value ?? string.Empty;
            _kind = Kind.String;
        }

        private JSONData(string value, Kind kind)
        {
            _value = value;
            _kind = kind;
        }

        internal static JSONData CreateNumber(string text)
        {
            return new JSONData(text, Kind.Number);
        }

        internal static JSONData CreateNumber(double value, string text)
        {
            // NaN and infinities have no JSON number form, so they are kept as strings.
            bool finite = !double.IsNaN(value) && !double.IsInfinity(value);
            return new JSONData(text, finite ? Kind.Number : Kind.String);
        }

        internal static JSONData CreateBool(bool value)
        {
            return new JSONData(value ? "true" : "false", Kind.Bool);
        }

        internal static JSONData CreateNull()
        {
            return new JSONData(string.Empty, Kind.Null);
        }

        public override string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value ?? string.Empty;
                _kind = Kind.String;
            }
        }

        internal override bool IsNullLike
        {
            get
            {
                return _kind == Kind.Null;
            }
        }

        internal override void WriteTo(StringBuilder builder)
        {
            switch (_kind)
            {
                case Kind.String:
                    WriteString(builder, _value);
                    break;
                case Kind.Null:
                    builder.Append("null");
                    break;
                default:
                    builder.Append(_value);
                    break;
            }
        }
    }
}
