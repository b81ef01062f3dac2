// Stand-in for the Unity engine's WWW: a GET (no post data) or POST request with headers, sent
// over HttpClient on a worker thread. A coroutine yields it until isDone; error is set on a
// failed connection or an HTTP status of 400 and above.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        volatile bool m_Done;
        volatile float m_Progress;
        string m_Error;
        byte[] m_Bytes = new byte[0];
        Dictionary<string, string> m_ResponseHeaders = new Dictionary<string, string>();

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url.Contains("://") ? url : "http://" + url);
            if (postData != null)
            {
                request.Content = new ByteArrayContent(postData);
                request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
            }
            if (headers != null)
                foreach (var h in headers)
                {
                    if (request.Content != null && h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                    {
                        request.Content.Headers.Remove(h.Key);
                        request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                    else request.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
            Task.Run(() => Send(request));
        }

        async Task Send(HttpRequestMessage request)
        {
            try
            {
                using (var response = await Networking.HttpTransport.Client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead))
                {
                    // Holds only the response and content headers; Unity's WWW also puts the
                    // status line under the STATUS key.
                    var headers = new Dictionary<string, string>();
                    foreach (var h in response.Headers) headers[h.Key] = string.Join(", ", h.Value);
                    foreach (var h in response.Content.Headers) headers[h.Key] = string.Join(", ", h.Value);
                    long length = response.Content.Headers.ContentLength ?? -1;
                    var body = new MemoryStream();
                    using (var stream = await response.Content.ReadAsStreamAsync())
                    {
                        var buffer = new byte[8192];
                        int n;
                        while ((n = await stream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                        {
                            body.Write(buffer, 0, n);
                            if (length > 0) m_Progress = Math.Min(1f, (float)body.Length / length);
                        }
                    }
                    m_Bytes = body.ToArray();
                    m_ResponseHeaders = headers;
                    if ((int)response.StatusCode >= 400) m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                m_Error = e.GetBaseException().Message;
            }
            finally
            {
                request.Dispose();
                m_Progress = 1f;
                m_Done = true;
            }
        }

        public bool isDone => m_Done;
        public float progress => m_Progress;
        public string error => m_Done ? m_Error : null;
        public byte[] bytes => m_Done ? m_Bytes : new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
        public Dictionary<string, string> responseHeaders => m_Done ? m_ResponseHeaders : new Dictionary<string, string>();
        public override bool keepWaiting => !m_Done;

        /// <summary>Lets go of the answer; the request itself is released once it is done.</summary>
        public void Dispose() { m_Bytes = new byte[0]; m_ResponseHeaders = new Dictionary<string, string>(); }
    }
}

namespace UnityEngine.Networking
{
    /// <summary>The one HttpClient that the engine's web requests go through.</summary>
    internal static class HttpTransport
    {
        internal static readonly HttpClient Client = new HttpClient();
    }
}
