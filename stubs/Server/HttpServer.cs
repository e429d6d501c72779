// Stand-in for the sign-in platform and the patch server, one minimal HTTP/1.1 server.
// POST to the path of Config.PlatformUrl: body and reply are a 4-byte big-endian length then JSON, as
// SDKManager writes and reads them; msgId 106 (login) and 107 (order) answer success.
// GET PATH: the file DIR/PATH of the --patch folder (DownLoadManager asks for /Android/version,
// /Android//N/files.txt and /Android/N/FILE, so the folder holds Android/...).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;

public class HttpServer
{
    private readonly string platformPath;
    private readonly string patchDir;
    private int orders;

    public HttpServer(Assembly game, string patchDir)
    {
        string url = (string)game.GetType("Config", true).GetField("PlatformUrl").GetValue(null);
        platformPath = new Uri(url).AbsolutePath;
        if (patchDir != null && !Directory.Exists(patchDir))
            throw new DirectoryNotFoundException("patch folder " + patchDir + " not found");
        this.patchDir = patchDir == null ? null : Path.GetFullPath(patchDir);
    }

    public void Serve(TcpClient client)
    {
        try
        {
            using (NetworkStream stream = client.GetStream())
            {
                string[] request = ReadLine(stream).Split(' ');
                int length = 0;
                string line;
                while ((line = ReadLine(stream)) != "")
                    if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                        length = int.Parse(line.Substring(15).Trim());
                byte[] body = new byte[length];
                for (int got = 0; got < length; )
                {
                    int n = stream.Read(body, got, length - got);
                    if (n <= 0) throw new IOException("short body");
                    got += n;
                }
                string path = Uri.UnescapeDataString(request[1].Split('?')[0]);
                int status = 404;
                byte[] reply = new byte[0];
                if (request[0] == "POST" && path == platformPath)
                {
                    reply = Platform(body);
                    status = 200;
                }
                else
                {
                    string file = request[0] == "GET" ? PatchFile(path) : null;
                    if (file != null)
                    {
                        reply = File.ReadAllBytes(file);
                        status = 200;
                    }
                    Console.WriteLine("http " + request[0] + " " + path + " " + status);
                }
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found")
                    + "\r\nContent-Type: application/octet-stream\r\nContent-Length: " + reply.Length
                    + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(reply, 0, reply.Length);
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("http error: " + e.Message);
        }
        client.Close();
    }

    private static string ReadLine(Stream stream)
    {
        StringBuilder sb = new StringBuilder();
        int c;
        while ((c = stream.ReadByte()) != '\n')
        {
            if (c < 0) throw new IOException("connection closed");
            if (c != '\r') sb.Append((char)c);
        }
        return sb.ToString();
    }

    private string PatchFile(string path)
    {
        if (patchDir == null)
            return null;
        List<string> parts = new List<string>();
        foreach (string part in path.Split('/'))
        {
            if (part == "..") return null;
            if (part != "" && part != ".") parts.Add(part);
        }
        string file = Path.Combine(patchDir, string.Join("/", parts));
        return File.Exists(file) ? file : null;
    }

    private byte[] Platform(byte[] body)
    {
        // The game's length counts characters, not bytes, so the JSON is taken as the rest of the body.
        string json = Encoding.UTF8.GetString(body, 4, body.Length - 4);
        Dictionary<string, object> reply = new Dictionary<string, object>();
        using (JsonDocument doc = JsonDocument.Parse(json))
        {
            JsonElement root = doc.RootElement;
            int msgId = root.GetProperty("msgId").GetInt32();
            if (msgId == 106)
            {
                JsonElement plat = root.GetProperty("platParam");
                string userId;
                if (plat.ValueKind == JsonValueKind.String)
                    using (JsonDocument inner = JsonDocument.Parse(plat.GetString()))
                        userId = inner.RootElement.GetProperty("uin").GetString();
                else
                    userId = plat.GetProperty("uin").GetString();
                reply["isSuccess"] = true;
                reply["userId"] = userId;
                reply["playerId"] = userId;
                reply["signCode"] = SignCode(userId);
                reply["loginTime"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            }
            else if (msgId == 107)
            {
                reply["isSuccess"] = true;
                reply["orderNum"] = (100000 + Interlocked.Increment(ref orders)).ToString();
            }
            else
            {
                reply["isSuccess"] = false;
                reply["msg"] = "unknown msgId " + msgId;
            }
        }
        string text = JsonSerializer.Serialize(reply);
        Console.WriteLine("platform " + json + " -> " + text);
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        byte[] result = new byte[4 + bytes.Length];
        result[0] = (byte)(bytes.Length >> 24);
        result[1] = (byte)(bytes.Length >> 16);
        result[2] = (byte)(bytes.Length >> 8);
        result[3] = (byte)bytes.Length;
        Array.Copy(bytes, 0, result, 4, bytes.Length);
        return result;
    }

    private static string SignCode(string userId)
    {
        using (MD5 md5 = MD5.Create())
            return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(userId))).Replace("-", "");
    }
}
