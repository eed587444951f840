// Stand-in for LitJson's JsonReader: reads JSON tokens through System.Text.Json.
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace LitJson
{
    public class JsonReader
    {
        readonly List<KeyValuePair<JsonToken, object>> tokens = new List<KeyValuePair<JsonToken, object>>();
        int index = -1;

        public JsonReader(string json)
        {
            // The whole text is tokenized here, so malformed JSON throws from this constructor
            // rather than from Read as in LitJson.
            var reader = new Utf8JsonReader(Encoding.UTF8.GetBytes(json), new JsonReaderOptions { AllowMultipleValues = true });
            while (reader.Read())
            {
                switch (reader.TokenType)
                {
                    case JsonTokenType.StartObject: Add(JsonToken.ObjectStart, null); break;
                    case JsonTokenType.EndObject: Add(JsonToken.ObjectEnd, null); break;
                    case JsonTokenType.StartArray: Add(JsonToken.ArrayStart, null); break;
                    case JsonTokenType.EndArray: Add(JsonToken.ArrayEnd, null); break;
                    case JsonTokenType.PropertyName: Add(JsonToken.PropertyName, reader.GetString()); break;
                    case JsonTokenType.String: Add(JsonToken.String, reader.GetString()); break;
                    case JsonTokenType.True: Add(JsonToken.Boolean, true); break;
                    case JsonTokenType.False: Add(JsonToken.Boolean, false); break;
                    case JsonTokenType.Null: Add(JsonToken.Null, null); break;
                    case JsonTokenType.Number:
                        if (reader.TryGetInt32(out int i)) Add(JsonToken.Int, i);
                        else if (reader.TryGetInt64(out long l)) Add(JsonToken.Long, l);
                        else Add(JsonToken.Double, reader.GetDouble());
                        break;
                }
            }
        }

        void Add(JsonToken token, object value) { tokens.Add(new KeyValuePair<JsonToken, object>(token, value)); }

        public JsonToken Token { get { return index >= 0 && index < tokens.Count ? tokens[index].Key : JsonToken.None; } }

        public object Value { get { return index >= 0 && index < tokens.Count ? tokens[index].Value : null; } }

        public bool Read()
        {
            if (index < tokens.Count) index++;
            return index < tokens.Count;
        }

        public void Close() { tokens.Clear(); index = -1; }
    }

    /// <summary>
    /// Empty in this stub, unlike LitJson, whose JsonWriter writes JSON text through methods such
    /// as WriteObjectStart and Write.
    /// </summary>
    public class JsonWriter { }
}
