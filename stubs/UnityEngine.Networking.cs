// Plain stand-in for the Unity engine, written for this project so that its scripts build and run on
// .NET. It is not Unity's code: UnityWebRequest on HttpClient, and plain file reads for file:// URLs.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data { get; internal set; }
        public string text => data == null ? "" : System.Text.Encoding.UTF8.GetString(data);
    }
    public class DownloadHandlerBuffer : DownloadHandler { }

    public class DownloadHandlerTexture : DownloadHandler
    {
        // A blank texture whose size comes from the PNG header.
        public Texture2D texture => data != null && data.Length >= 24
            ? new Texture2D(data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19], data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23])
            : null;
        public static Texture2D GetContent(UnityWebRequest request) => (request.downloadHandler as DownloadHandlerTexture)?.texture;
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { public UnityWebRequest webRequest { get; internal set; } }

    public class UnityWebRequest : IDisposable
    {
        /// <summary>
        /// Every request shares a fixed 15-second limit; in Unity a request has no time limit
        /// unless its timeout property is set.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        public string url;
        public DownloadHandler downloadHandler;
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public bool isDone { get; private set; }

        public UnityWebRequest(string url) { this.url = url; }
        public static UnityWebRequest Get(string url) => new UnityWebRequest(url) { downloadHandler = new DownloadHandlerBuffer() };

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // A second call starts another fetch on the same request; Unity throws
            // InvalidOperationException when a request is sent twice.
            Task task = Task.Run(Fetch);
            return new UnityWebRequestAsyncOperation { webRequest = this, done = () => task.IsCompleted };
        }

        async Task Fetch()
        {
            try
            {
                byte[] body;
                if (url.StartsWith("file://"))
                {
                    string path = Uri.UnescapeDataString(url.Substring("file://".Length));
                    if (!File.Exists(path)) { error = "Cannot open " + path; isNetworkError = true; return; }
                    body = File.ReadAllBytes(path);
                }
                else
                {
                    using HttpResponseMessage response = await client.GetAsync(url);
                    responseCode = (long)response.StatusCode;
                    body = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode) { error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase; isHttpError = true; }
                }
                if (downloadHandler != null) downloadHandler.data = body;
            }
            catch (Exception e) { error = e.Message; isNetworkError = true; }
            finally { isDone = true; }
        }

        public void Dispose() { }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string url) => new UnityWebRequest(url) { downloadHandler = new DownloadHandlerTexture() };
    }
}
