/*
 * Holds one received socket message: its type, ids, parameter array and JSON payload, plus the
 * local time the object was created. Assigning Data also caches the payload's "e" string as
 * ActionField. The typed getters all go through GetNode. They return 0, false, 0f or null when the
 * payload is null, the key is null or empty, or the key is absent.
 */
using System;
using SimpleJson;


namespace Server
{
    public class SocketEventData
    {
        private JSONNode _data;

        public SocketEventType Type;
        public int Id;
        public int FunctionId;
        public JSONArray Parameters;
        public SocketEventData() 
        {
            // ReceiveTime is stamped once here, not when Data is assigned later.
            ReceiveTime = DateTime.Now;
        }
        public JSONNode Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
                // Assigning null skips the refresh, so ActionField keeps its earlier value.
                if (_data == null)
                {
                    return;
                }

                ActionField = GetString("e");
            }
        }
        public string ActionField { get; private set; }
        public DateTime ReceiveTime { get; private set; }

        public int GetInt(string param)
        {
            JSONNode prop = GetNode(param);
            return prop != null ? prop.AsInt : 0;
        }

        public bool GetBool(string param)
        {
            JSONNode prop = GetNode(param);
            return prop != null ? prop.AsBool : false;
        }

        public float GetFloat(string param)
        {
            JSONNode prop = GetNode(param);
            return prop != null ? prop.AsFloat : 0f;
        }

        public string GetString(string param)
        {
            JSONNode prop = GetNode(param);
            return prop != null ? prop.Value : null;
        }

        public JSONArray GetArray(string param)
        {
            JSONNode prop = GetNode(param);
            return prop != null ? prop.AsArray : null;
        }

        JSONNode GetNode(string param)
        {
            if (_data == null ||
                string.IsNullOrEmpty(param))
            {
                return null;
            }

            // Absent keys return null, so the typed getters fall back to their defaults instead of
            // reading the indexer's result.
            return _data.ContainsKey(param) == false
                       ? null
                       : _data[param];
        }
    }
}
