// Stand-in for the SDK's JSON object (SimpleJson.SFJSONObject): an ordered key/value object that parses JSON text
// (System.Text.Json underneath), answers get/put, and writes itself back as JSON text. A nested object reads as an
// SFJSONObject, an array as a List<object>, a number as long or double.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace SimpleJson
{
    public class SFJSONObject
    {
        readonly List<string> keys = new List<string>();
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public SFJSONObject() { }
        public SFJSONObject(string json)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new FormatException("A JSON object was expected.");
                Fill(doc.RootElement);
            }
        }

        void Fill(JsonElement obj) { foreach (JsonProperty p in obj.EnumerateObject()) put(p.Name, Read(p.Value)); }
        static object Read(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: var o = new SFJSONObject(); o.Fill(e); return o;
                case JsonValueKind.Array: var list = new List<object>(); foreach (JsonElement item in e.EnumerateArray()) list.Add(Read(item)); return list;
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: long l; return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }

        public object get(string key)
        {
            object v;
            return key != null && values.TryGetValue(key, out v) ? v : null;
        }

        public void put(string key, object value)
        {
            if (key == null) throw new ArgumentNullException("key");
            if (!values.ContainsKey(key)) keys.Add(key);
            values[key] = value;
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            Write(sb, this);
            return sb.ToString();
        }

        static void Write(StringBuilder sb, object v)
        {
            SFJSONObject o = v as SFJSONObject;
            if (v == null) sb.Append("null");
            else if (o != null)
            {
                sb.Append('{');
                for (int i = 0; i < o.keys.Count; i++)
                {
                    if (i > 0) sb.Append(',');
                    WriteString(sb, o.keys[i]);
                    sb.Append(':');
                    Write(sb, o.values[o.keys[i]]);
                }
                sb.Append('}');
            }
            else if (v is string || v is char) WriteString(sb, v.ToString());
            else if (v is bool) sb.Append((bool)v ? "true" : "false");
            else if (v is IConvertible && !(v is DateTime) && !(v is Enum)) sb.Append(Convert.ToString(v, CultureInfo.InvariantCulture));
            else if (v is IEnumerable)
            {
                sb.Append('[');
                bool first = true;
                foreach (object item in (IEnumerable)v)
                {
                    if (!first) sb.Append(',');
                    first = false;
                    Write(sb, item);
                }
                sb.Append(']');
            }
            else WriteString(sb, v.ToString());
        }

        static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                if (c == '"' || c == '\\') sb.Append('\\').Append(c);
                else if (c == '\n') sb.Append("\\n");
                else if (c == '\r') sb.Append("\\r");
                else if (c == '\t') sb.Append("\\t");
                else if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                else sb.Append(c);
            }
            sb.Append('"');
        }
    }
}
