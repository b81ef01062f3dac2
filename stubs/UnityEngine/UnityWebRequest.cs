// Stand-in for the Unity engine's UnityWebRequest with its raw upload and buffer download
// handlers: the request is sent over HttpClient on a worker thread when SendWebRequest is called;
// a coroutine yields the returned operation until the answer is in. isNetworkError is set when no
// answer came, isHttpError on a status of 400 and above.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        readonly HttpRequestMessage m_Request;
        /// <summary>Headers of the body (Content-Type and the like), set on it when it is sent.</summary>
        readonly List<string[]> m_ContentHeaders = new List<string[]>();
        volatile bool m_Done;
        long m_ResponseCode;
        string m_Error;
        bool m_NetworkError;

        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            m_Request = new HttpRequestMessage(new HttpMethod(method), url);
        }

        public string url { get; }
        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public bool isDone => m_Done;
        public bool isNetworkError => m_Done && m_NetworkError;
        public bool isHttpError => m_Done && m_ResponseCode >= 400;
        public string error => m_Done ? m_Error : null;

        public void SetRequestHeader(string name, string value)
        {
            if (!m_Request.Headers.TryAddWithoutValidation(name, value)) m_ContentHeaders.Add(new[] { name, value });
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (uploadHandler != null)
            {
                m_Request.Content = new ByteArrayContent(uploadHandler.data);
                m_Request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                foreach (var h in m_ContentHeaders)
                {
                    m_Request.Content.Headers.Remove(h[0]);
                    m_Request.Content.Headers.TryAddWithoutValidation(h[0], h[1]);
                }
            }
            Task.Run(Send);
            return new UnityWebRequestAsyncOperation(this);
        }

        async Task Send()
        {
            try
            {
                using (var response = await HttpTransport.Client.SendAsync(m_Request))
                {
                    m_ResponseCode = (int)response.StatusCode;
                    var body = await response.Content.ReadAsByteArrayAsync();
                    if (downloadHandler != null) downloadHandler.m_Data = body;
                    if (m_ResponseCode >= 400) m_Error = "HTTP/1.1 " + m_ResponseCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                m_NetworkError = true;
                m_Error = e.GetBaseException().Message;
            }
            finally
            {
                m_Done = true;
            }
        }

        public void Dispose() => m_Request.Dispose();
    }

    /// <summary>The operation a coroutine yields: done once the request has its answer.</summary>
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; }
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }

        internal override bool KeepWaiting
        {
            get
            {
                if (!isDone && webRequest.isDone) Complete();
                return !isDone;
            }
        }
    }

    public class UploadHandler
    {
        internal byte[] m_Data = new byte[0];
        public byte[] data => m_Data;
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { m_Data = data ?? new byte[0]; }
    }

    public class DownloadHandler
    {
        internal byte[] m_Data = new byte[0];
        public string text => Encoding.UTF8.GetString(m_Data);
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }
}
