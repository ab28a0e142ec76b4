// Stand-in for Unity's web requests (UnityWebRequest, WWW, WWWForm) as real HTTP over HttpClient.
// The setting WEB_BASE_URL (e.g. http://127.0.0.1:8080) replaces the scheme and host of every URL.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
    }

    /// <summary>GET of a URL started at construction; yields until it is done.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly Networking.UnityWebRequest request;
        public WWW(string url) { request = Networking.UnityWebRequest.Get(url); request.SendWebRequest(); }
        public bool isDone => request.isDone;
        public string error => request.error;
        public byte[] bytes => request.downloadHandler.data;
        public string text => request.downloadHandler.text;
        public Texture2D texture => Texture2D.Decode(bytes ?? new byte[0]) ?? new Texture2D(8, 8);
        public override bool keepWaiting => !isDone;
        public void Dispose() { }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data { get; internal set; }
        public string text => data == null ? null : Encoding.UTF8.GetString(data);
        internal virtual void Received(byte[] bytes) => data = bytes;
    }
    public class DownloadHandlerBuffer : DownloadHandler { }
    public class DownloadHandlerTexture : DownloadHandler
    {
        /// <summary>
        /// The readable flag is ignored here; in Unity it decides whether the downloaded texture's
        /// pixels can be read from script.
        /// </summary>
        public DownloadHandlerTexture(bool readable) { }
        public Texture2D texture { get; private set; }
        internal override void Received(byte[] bytes) { base.Received(bytes); texture = Texture2D.Decode(bytes); }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequest request;
        public override bool isDone => request.isDone;
        public override float progress => request.downloadProgress;
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };
        public string url { get; set; }
        public string method { get; set; } = "GET";
        public DownloadHandler downloadHandler { get; set; }
        public int timeout { get; set; }
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError => responseCode >= 400;
        public bool isDone => done;
        public float downloadProgress { get; private set; }
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        HttpContent body;
        volatile bool done;

        public UnityWebRequest(string url) { this.url = url; }
        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerBuffer() };
        public static UnityWebRequest Post(string uri, WWWForm form) => new UnityWebRequest(uri)
        {
            method = "POST",
            downloadHandler = new DownloadHandlerBuffer(),
            body = new FormUrlEncodedContent(form.fields),
        };
        public void SetRequestHeader(string name, string value) => headers[name] = value;

        /// <summary>WEB_BASE_URL, when set, replaces scheme and host; path and query stay.</summary>
        public static string Rewrite(string url)
        {
            var b = Environment.GetEnvironmentVariable("WEB_BASE_URL");
            if (string.IsNullOrEmpty(b) || !Uri.TryCreate(url, UriKind.Absolute, out var u)) return url;
            return b.TrimEnd('/') + u.PathAndQuery;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var msg = new HttpRequestMessage(new HttpMethod(method), Rewrite(url)) { Content = body };
            foreach (var h in headers) msg.Headers.TryAddWithoutValidation(h.Key, h.Value);
            Interlocked.Increment(ref Engine.pendingRequests);
            Task.Run(async () =>
            {
                // A timeout of 0 gives 60 seconds in this stub, unlike Unity, where 0 means no
                // timeout at all.
                using var cts = new CancellationTokenSource(timeout > 0 ? TimeSpan.FromSeconds(timeout) : TimeSpan.FromSeconds(60));
                try
                {
                    using var resp = await client.SendAsync(msg, cts.Token);
                    responseCode = (long)resp.StatusCode;
                    var bytes = await resp.Content.ReadAsByteArrayAsync(cts.Token);
                    (downloadHandler ?? new DownloadHandlerBuffer()).Received(bytes);
                    if (isHttpError) error = "HTTP/1.1 " + responseCode;
                }
                catch (Exception e) { isNetworkError = true; error = e is OperationCanceledException ? "Request timeout" : e.Message; }
                finally
                {
                    downloadProgress = 1;
                    done = true;
                    Interlocked.Decrement(ref Engine.pendingRequests);
                }
            });
            return new UnityWebRequestAsyncOperation { request = this };
        }
        /// <summary>
        /// Dispose is empty in this stub, unlike Unity, where it aborts a request still in flight
        /// and frees its native resources.
        /// </summary>
        public void Dispose() { }
    }
}
