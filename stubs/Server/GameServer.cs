// Stand-in for the game server: SocketManager's TCP protocol (1-byte type, 2-byte id and 4-byte body
// length, both big-endian, then the body). Prints one line per frame received, the body decoded as
// protobuf fields by number for type 2 and as hex otherwise, and answers from the replies file.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class GameServer
{
    private readonly Replies replies;

    public GameServer(Replies replies)
    {
        this.replies = replies;
    }

    public void Serve(TcpClient client)
    {
        Console.WriteLine("connected " + client.Client.RemoteEndPoint);
        try
        {
            using (NetworkStream stream = client.GetStream())
            {
                foreach (Rule rule in replies.OnConnect)
                    Send(stream, rule);
                byte[] head = new byte[7];
                while (ReadFully(stream, head))
                {
                    int type = head[0];
                    int id = (short)(head[1] << 8 | head[2]);
                    int len = head[3] << 24 | head[4] << 16 | head[5] << 8 | head[6];
                    byte[] body = new byte[len];
                    if (!ReadFully(stream, body))
                        break;
                    Console.WriteLine("recv type=" + type + " id=" + id + Describe(type, body));
                    foreach (Rule rule in replies.OnFrame)
                        if ((rule.Type == null || rule.Type == type) && (rule.Id == null || rule.Id == id))
                            Send(stream, rule);
                }
            }
        }
        catch (IOException)
        {
        }
        client.Close();
        Console.WriteLine("closed");
    }

    private static bool ReadFully(Stream stream, byte[] buf)
    {
        int got = 0;
        while (got < buf.Length)
        {
            int n = stream.Read(buf, got, buf.Length - got);
            if (n <= 0) return false;
            got += n;
        }
        return true;
    }

    private static void Send(Stream stream, Rule rule)
    {
        foreach (Frame f in rule.Send)
        {
            if (f.Delay > 0)
                Thread.Sleep(TimeSpan.FromSeconds(f.Delay));
            byte[] buf = new byte[7 + f.Body.Length];
            buf[0] = (byte)f.Type;
            buf[1] = (byte)(f.Id >> 8);
            buf[2] = (byte)f.Id;
            buf[3] = (byte)(f.Body.Length >> 24);
            buf[4] = (byte)(f.Body.Length >> 16);
            buf[5] = (byte)(f.Body.Length >> 8);
            buf[6] = (byte)f.Body.Length;
            Array.Copy(f.Body, 0, buf, 7, f.Body.Length);
            stream.Write(buf, 0, buf.Length);
            Console.WriteLine("sent type=" + f.Type + " id=" + f.Id + " " + f.Label);
        }
    }

    private static string Describe(int type, byte[] body)
    {
        string fields = type == 2 ? Fields(body) : null;
        if (fields != null) return " " + fields;
        return body.Length == 0 ? "" : " hex=" + Hex(body);
    }

    private static string Hex(byte[] b)
    {
        return BitConverter.ToString(b).Replace("-", "");
    }

    // Protobuf wire format read without a schema: {field: value, ...}; null if the bytes do not parse.
    private static string Fields(byte[] b)
    {
        StringBuilder sb = new StringBuilder("{");
        int pos = 0;
        while (pos < b.Length)
        {
            ulong key;
            if (!Varint(b, ref pos, out key) || key >> 3 == 0 || key >> 3 > int.MaxValue)
                return null;
            if (sb.Length > 1) sb.Append(", ");
            sb.Append(key >> 3).Append(": ");
            switch ((int)(key & 7))
            {
                case 0:
                    ulong v;
                    if (!Varint(b, ref pos, out v)) return null;
                    sb.Append((long)v);
                    break;
                case 1:
                    if (pos + 8 > b.Length) return null;
                    sb.Append(BitConverter.ToDouble(b, pos).ToString("R")).Append('d');
                    pos += 8;
                    break;
                case 5:
                    if (pos + 4 > b.Length) return null;
                    sb.Append(BitConverter.ToSingle(b, pos).ToString("R")).Append('f');
                    pos += 4;
                    break;
                case 2:
                    ulong len;
                    if (!Varint(b, ref pos, out len) || len > (ulong)(b.Length - pos)) return null;
                    byte[] inner = new byte[len];
                    Array.Copy(b, pos, inner, 0, (int)len);
                    pos += (int)len;
                    sb.Append(Text(inner) ?? Fields(inner) ?? "hex=" + Hex(inner));
                    break;
                default:
                    return null;
            }
        }
        return sb.Append('}').ToString();
    }

    // A quoted string if the bytes are UTF-8 text without control characters, else null.
    private static string Text(byte[] b)
    {
        string s;
        try { s = new UTF8Encoding(false, true).GetString(b); }
        catch (ArgumentException) { return null; }
        foreach (char c in s)
            if (char.IsControl(c)) return null;
        return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
    }

    private static bool Varint(byte[] b, ref int pos, out ulong value)
    {
        value = 0;
        for (int shift = 0; shift < 64 && pos < b.Length; shift += 7)
        {
            byte x = b[pos++];
            value |= (ulong)(x & 0x7f) << shift;
            if ((x & 0x80) == 0) return true;
        }
        return false;
    }
}
