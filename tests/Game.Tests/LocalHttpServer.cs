/*
 * Serves HTTP on a free loopback port for tests. The constructor finds the port, starts an
 * HttpListener and runs Serve on a background thread. Serve takes one request at a time: it
 * records method, path, body and headers in Requests, then replies with the status and body in
 * Routes for that path. Tests set replies through Answer from their own thread, and Dispose closes
 * the listener, which ends the loop.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Game.Tests
{
    /// <summary>
    /// A small HTTP server on 127.0.0.1 that answers each path from Routes (status and body; 404 when
    /// absent) and records the requests it got.
    /// </summary>
    public sealed class LocalHttpServer : IDisposable
    {
        public sealed class Request { public string Method, Path, Body; public Dictionary<string, string> Headers = new Dictionary<string, string>(); }

        public readonly string Url;
        /// <summary>
        /// Concurrent collections are used because the test thread writes routes and reads requests
        /// while the Serve thread reads routes and writes requests.
        /// </summary>
        public readonly ConcurrentDictionary<string, (int status, byte[] body)> Routes = new ConcurrentDictionary<string, (int, byte[])>();
        public readonly ConcurrentQueue<Request> Requests = new ConcurrentQueue<Request>();
        readonly HttpListener m_Listener = new HttpListener();

        public LocalHttpServer()
        {
            // Binding port 0 makes the OS pick a free port. That port is then handed to the
            // HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;
            // HttpListener prefixes must end with a slash.
            m_Listener.Prefixes.Add(Url + "/");
            m_Listener.Start();
            // A background thread does not keep the process alive if the listener never closes.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Answer(string path, string body, int status = 200) => Routes[path] = (status, System.Text.Encoding.UTF8.GetBytes(body));
        public void Answer(string path, byte[] body) => Routes[path] = (200, body);

        void Serve()
        {
            while (m_Listener.IsListening)
            {
                HttpListenerContext ctx;
                // GetContext throws once Dispose closes the listener, and returning here ends the
                // thread.
                try { ctx = m_Listener.GetContext(); } catch (Exception) { return; }
                var r = new Request { Method = ctx.Request.HttpMethod, Path = ctx.Request.Url.AbsolutePath };
                using (var reader = new StreamReader(ctx.Request.InputStream)) r.Body = reader.ReadToEnd();
                foreach (string k in ctx.Request.Headers) r.Headers[k] = ctx.Request.Headers[k];
                // The lookup key is AbsolutePath, so a query string does not affect the match. The
                // reply is chosen here, before the request becomes visible, so a route changed
                // after a test sees this request applies only to later ones.
                var answer = Routes.TryGetValue(r.Path, out var a) ? a : (status: 404, body: new byte[0]);
                Requests.Enqueue(r);
                ctx.Response.StatusCode = answer.status;
                ctx.Response.OutputStream.Write(answer.body, 0, answer.body.Length);
                ctx.Response.Close();
            }
        }

        public void Dispose() => m_Listener.Close();
    }
}
