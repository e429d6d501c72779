// Stand-in for the Unity engine (UnityEngine): WWW - real HTTP GET/POST (HttpClient) and file:// reads, on a background task.
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        volatile bool done;
        volatile float downloaded;
        byte[] data;
        string failure;

        public WWW(string url) : this(url, (byte[])null) { }
        public WWW(string url, byte[] postData)
        {
            this.url = url;
            Task.Run(() => Fetch(url, postData));
        }

        public string url { get; private set; }
        public bool isDone { get { return done; } }
        public float progress { get { return done ? 1 : downloaded; } }
        public byte[] bytes { get { return done && data != null ? data : new byte[0]; } }
        public string text { get { return Assets.Decode(bytes); } }
        public string error { get { return done ? failure : null; } }

        async Task Fetch(string address, byte[] postData)
        {
            try
            {
                if (address.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                {
                    string path = Uri.UnescapeDataString(address.Substring(7));
                    if (File.Exists(path)) data = File.ReadAllBytes(path);
                    else failure = "Couldn't open file " + path;
                    return;
                }
                var uri = new UriBuilder(address);
                string mapped;
                // Hosts listed in StandInPlayer.HostMap are sent over plain HTTP to the mapped
                // host and optional ":port" (80 when none is given), a redirection Unity's WWW
                // does not make.
                if (StandInPlayer.HostMap.TryGetValue(uri.Host, out mapped))
                {
                    string[] hostPort = mapped.Split(':');
                    uri.Scheme = "http";
                    uri.Host = hostPort[0];
                    uri.Port = hostPort.Length > 1 ? int.Parse(hostPort[1]) : 80;
                }
                var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri.Uri);
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                    request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                }
                using (HttpResponseMessage response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead))
                using (Stream body = await response.Content.ReadAsStreamAsync())
                {
                    long? length = response.Content.Headers.ContentLength;
                    var buffer = new MemoryStream();
                    var chunk = new byte[16384];
                    int n;
                    while ((n = await body.ReadAsync(chunk, 0, chunk.Length)) > 0)
                    {
                        buffer.Write(chunk, 0, n);
                        if (length > 0) downloaded = (float)buffer.Length / length.Value;
                    }
                    data = buffer.ToArray();
                    if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e) { failure = e.InnerException != null ? e.InnerException.Message : e.Message; }
            finally { done = true; }
        }
    }
}
