// Stand-in for the game server: the replies file, the answers that a run gives the server.
// {"replies":[{"on":{"type":1,"id":397},"send":[FRAME...]}],
//  "pushes":[{"after":{"type":1,"id":397},"send":[FRAME...]}, {"send":[FRAME...]}]}
// A push without "after" is sent when a client connects; an "on"/"after" without "type" or "id"
// matches any. "delay" (seconds) waits before that frame, holding back later frames of the connection.
// FRAME: {"type":2,"id":1,"class":"SmPlayerRoleIntoGame","fields":{...},"delay":0.5} (a message class of
// the game, by full or short name, filled from "fields" and encoded with protobuf-net) or
// {"type":1,"id":397,"raw":[{"bool":true},{"int":5},{"utf8":"name"}]} (written as the game's ByteBuffer
// reads: big-endian numbers, a string as a 2-byte big-endian byte count plus UTF-8; "raw" may also be
// a hex string). "fields" may instead name another top-level member of any replies file, such as
// "snapshot", so that several files share one message. Frames are encoded at load, so a wrong name
// stops the server at the start.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

public class Frame
{
    public int Type;
    public int Id;
    public byte[] Body;
    public double Delay;
    public string Label;
}

public class Rule
{
    public int? Type;
    public int? Id;
    public List<Frame> Send = new List<Frame>();
}

public class Replies
{
    public List<Rule> OnFrame = new List<Rule>();
    public List<Rule> OnConnect = new List<Rule>();

    private Assembly game;
    private Dictionary<string, JsonElement> named = new Dictionary<string, JsonElement>();

    public static Replies Load(IEnumerable<string> paths, Assembly game)
    {
        Replies r = new Replies();
        r.game = game;
        List<JsonElement> roots = new List<JsonElement>();
        foreach (string path in paths)
        {
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
                roots.Add(doc.RootElement.Clone());
        }
        foreach (JsonElement root in roots)
            foreach (JsonProperty named in root.EnumerateObject())
                r.named[named.Name] = named.Value;
        foreach (JsonElement root in roots)
        {
            JsonElement list;
            if (root.TryGetProperty("replies", out list))
                foreach (JsonElement e in list.EnumerateArray())
                    r.OnFrame.Add(r.ReadRule(e, "on"));
            if (root.TryGetProperty("pushes", out list))
                foreach (JsonElement e in list.EnumerateArray())
                    (e.TryGetProperty("after", out _) ? r.OnFrame : r.OnConnect).Add(r.ReadRule(e, "after"));
        }
        return r;
    }

    private Rule ReadRule(JsonElement e, string key)
    {
        Rule rule = new Rule();
        JsonElement on, v;
        if (e.TryGetProperty(key, out on))
        {
            if (on.TryGetProperty("type", out v)) rule.Type = v.GetInt32();
            if (on.TryGetProperty("id", out v)) rule.Id = v.GetInt32();
        }
        foreach (JsonElement f in e.GetProperty("send").EnumerateArray())
            rule.Send.Add(ReadFrame(f));
        return rule;
    }

    private Frame ReadFrame(JsonElement e)
    {
        Frame f = new Frame();
        f.Type = e.GetProperty("type").GetInt32();
        f.Id = e.GetProperty("id").GetInt32();
        JsonElement v;
        if (e.TryGetProperty("delay", out v)) f.Delay = v.GetDouble();
        if (e.TryGetProperty("class", out v))
        {
            Type type = FindClass(v.GetString());
            object msg = Activator.CreateInstance(type);
            if (e.TryGetProperty("fields", out v)) Fill(msg, v.ValueKind == JsonValueKind.String ? named[v.GetString()] : v);
            using (MemoryStream ms = new MemoryStream())
            {
                ProtoBuf.Serializer.NonGeneric.Serialize(ms, msg);
                f.Body = ms.ToArray();
            }
            f.Label = type.Name + " " + f.Body.Length + " bytes";
        }
        else if (e.TryGetProperty("raw", out v))
        {
            f.Body = v.ValueKind == JsonValueKind.String ? Hex(v.GetString()) : Raw(v);
            f.Label = "hex=" + BitConverter.ToString(f.Body).Replace("-", "");
        }
        else
        {
            f.Body = new byte[0];
            f.Label = "empty";
        }
        return f;
    }

    private Type FindClass(string name)
    {
        Type t = game.GetType(name);
        if (t != null) return t;
        Type[] all;
        try { all = game.GetTypes(); }
        catch (ReflectionTypeLoadException e) { all = e.Types.Where(x => x != null).ToArray(); }
        Type[] found = all.Where(x => x.Name == name && x.IsClass).ToArray();
        if (found.Length != 1)
            throw new Exception("message class " + name + (found.Length == 0 ? " not found" : " is ambiguous; give the full name"));
        return found[0];
    }

    private static void Fill(object target, JsonElement fields)
    {
        foreach (JsonProperty p in fields.EnumerateObject())
        {
            PropertyInfo prop = target.GetType().GetProperty(p.Name)
                ?? target.GetType().GetProperties().FirstOrDefault(x => string.Equals(x.Name, p.Name, StringComparison.OrdinalIgnoreCase));
            if (prop == null)
                throw new Exception(target.GetType().Name + " has no field " + p.Name);
            Type t = prop.PropertyType;
            if (t != typeof(string) && t != typeof(byte[]) && typeof(IList).IsAssignableFrom(t))
            {
                IList list = (IList)prop.GetValue(target);
                if (list == null)
                {
                    list = (IList)Activator.CreateInstance(t);
                    prop.SetValue(target, list);
                }
                Type item = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                foreach (JsonElement e in p.Value.EnumerateArray())
                    list.Add(Convert(e, item));
            }
            else
                prop.SetValue(target, Convert(p.Value, t));
        }
    }

    private static object Convert(JsonElement e, Type t)
    {
        if (e.ValueKind == JsonValueKind.Null) return null;
        t = Nullable.GetUnderlyingType(t) ?? t;
        if (t == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
        if (t == typeof(byte[])) return Hex(e.GetString());
        if (t.IsEnum)
            return e.ValueKind == JsonValueKind.String ? Enum.Parse(t, e.GetString()) : Enum.ToObject(t, e.GetInt64());
        if (t == typeof(bool)) return e.ValueKind == JsonValueKind.String ? bool.Parse(e.GetString()) : e.GetBoolean();
        if (t.IsPrimitive || t == typeof(decimal))
            return System.Convert.ChangeType(e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText(), t,
                System.Globalization.CultureInfo.InvariantCulture);
        object o = Activator.CreateInstance(t);
        Fill(o, e);
        return o;
    }

    private static byte[] Raw(JsonElement values)
    {
        List<byte> bytes = new List<byte>();
        foreach (JsonElement e in values.EnumerateArray())
        {
            JsonProperty p = e.EnumerateObject().First();
            byte[] b;
            switch (p.Name)
            {
                case "bool": b = new byte[] { (byte)(p.Value.GetBoolean() ? 1 : 0) }; break;
                case "byte": b = new byte[] { p.Value.GetByte() }; break;
                case "short": b = BigEndian(BitConverter.GetBytes(p.Value.GetInt16())); break;
                case "int": b = BigEndian(BitConverter.GetBytes(p.Value.GetInt32())); break;
                case "long": b = BigEndian(BitConverter.GetBytes(p.Value.GetInt64())); break;
                case "utf8":
                    byte[] text = Encoding.UTF8.GetBytes(p.Value.GetString());
                    b = BigEndian(BitConverter.GetBytes((short)text.Length)).Concat(text).ToArray();
                    break;
                case "hex": b = Hex(p.Value.GetString()); break;
                default: throw new Exception("unknown raw value kind " + p.Name);
            }
            bytes.AddRange(b);
        }
        return bytes.ToArray();
    }

    private static byte[] BigEndian(byte[] b)
    {
        if (BitConverter.IsLittleEndian) Array.Reverse(b);
        return b;
    }

    private static byte[] Hex(string s)
    {
        return System.Convert.FromHexString(s.Replace(" ", ""));
    }
}
