using SimpleJson;

namespace Server
{
    /// <summary>
    /// Builds one request for the server: a JSON array holding a single object whose "e" is the
    /// action key and whose other keys are the parameters, e.g. [{"e":"act.itb","iid":5,"m":1}].
    /// A bool is sent as 1 or 0, the form the plugins already use for flags such as "m" (pay with
    /// money). A later AddParam with the same key replaces the earlier value.
    /// </summary>
    public class RequestBuilder
    {
        private readonly JSONClass _data = new JSONClass();

        private RequestBuilder(string key)
        {
            Key = key;
            _data["e"] = key;
        }

        /// <summary>
        /// The action key ("e") of the request.
        /// </summary>
        public string Key { get; private set; }

        public static RequestBuilder Build(string key)
        {
            return new RequestBuilder(key);
        }

        public RequestBuilder AddParam(string key, int value)
        {
            _data[key] = value;
            return this;
        }

        public RequestBuilder AddParam(string key, uint value)
        {
            _data[key] = (long)value;
            return this;
        }

        public RequestBuilder AddParam(string key, long value)
        {
            _data[key] = value;
            return this;
        }

        public RequestBuilder AddParam(string key, float value)
        {
            _data[key] = value;
            return this;
        }

        public RequestBuilder AddParam(string key, double value)
        {
            _data[key] = value;
            return this;
        }

        public RequestBuilder AddParam(string key, bool value)
        {
            _data[key] = value ? 1 : 0;
            return this;
        }

        /// <summary>
        /// A null string is sent as JSON null.
        /// </summary>
        public RequestBuilder AddParam(string key, string value)
        {
            _data[key] = value;
            return this;
        }

        /// <summary>
        /// Adds a nested value (object or array) as it is.
        /// </summary>
        public RequestBuilder AddParam(string key, JSONNode value)
        {
            _data[key] = value;
            return this;
        }

        /// <summary>
        /// The request object without the surrounding array.
        /// </summary>
        public JSONClass Data
        {
            get
            {
                return _data;
            }
        }

        /// <summary>
        /// The message text as it goes on the wire: [{"e":key,...}].
        /// </summary>
        public string ToMessage()
        {
            return "[" + _data.ToString() + "]";
        }

        public override string ToString()
        {
            return ToMessage();
        }
    }
}
