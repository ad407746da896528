/*
 * Requests are served one at a time and in arrival order, since the loop awaits each handler
 * before accepting the next context. Tests read the Requests queue afterwards to see what was
 * sent. Reply and Write build handlers that set the status, an optional reason phrase and a JSON
 * body.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Tests.Helpers
{
    /// <summary>
    /// HttpListener on 127.0.0.1 and a free port. Records each request (body read first), then
    /// runs the handler; the response is closed afterwards. A handler that throws gives 500.
    /// </summary>
    public sealed class LoopbackServer : IDisposable
    {
        /// <summary>
        /// Body holds every byte of the request body; Text decodes it as UTF-8.
        /// </summary>
        public sealed record Request(string Method, string PathAndQuery, NameValueCollection Headers, string ContentType, byte[] Body)
        {
            public string Text => Encoding.UTF8.GetString(Body);
        }

        private readonly HttpListener _listener;
        private readonly Func<HttpListenerContext, Task> _handler;

        public string BaseUrl { get; }
        public ConcurrentQueue<Request> Requests { get; } = new ConcurrentQueue<Request>();

        public LoopbackServer(Func<HttpListenerContext, Task> handler)
        {
            _handler = handler;
            // The port can be taken between FreePort and Start. Attempts 0 to 4 close the listener
            // and retry; a failure on attempt 5 escapes the filter and leaves the constructor.
            for (int attempt = 0; ; attempt++)
            {
                int port = TestPlatform.FreePort();
                // A fresh listener is made on each attempt because the failed one has been closed.
                _listener = new HttpListener();
                _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                try { _listener.Start(); BaseUrl = $"http://127.0.0.1:{port}"; break; }
                catch (HttpListenerException) when (attempt < 5) { _listener.Close(); }
            }
            // The loop runs in the background and is not awaited; it ends when the listener
            // closes.
            _ = Task.Run(Loop);
        }

        /// <summary>A handler that always answers with this status, body and optional reason phrase.</summary>
        public static Func<HttpListenerContext, Task> Reply(int status, string body, string reason = null)
            => ctx => Write(ctx, status, body, reason);

        public static async Task Write(HttpListenerContext ctx, int status, string body, string reason = null)
        {
            ctx.Response.StatusCode = status;
            if (reason != null) ctx.Response.StatusDescription = reason;
            // A null or empty body sends only the status, with no content type or length set.
            if (!string.IsNullOrEmpty(body))
            {
                var bytes = Encoding.UTF8.GetBytes(body);
                ctx.Response.ContentType = "application/json";
                ctx.Response.ContentLength64 = bytes.Length;
                await ctx.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
            }
        }

        private async Task Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                // Dispose closes the listener, so this await throws and the loop returns.
                try { ctx = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                // If the handler throws, the code tries to set 500, which can itself fail once
                // output has been written. That error is swallowed, and the response is always
                // closed.
                try
                {
                    var body = new MemoryStream();
                    await ctx.Request.InputStream.CopyToAsync(body);
                    Requests.Enqueue(new Request(ctx.Request.HttpMethod, ctx.Request.RawUrl, ctx.Request.Headers, ctx.Request.ContentType, body.ToArray()));
                    await _handler(ctx);
                }
                catch (Exception) { try { ctx.Response.StatusCode = 500; } catch (Exception) { } }
                finally { try { ctx.Response.Close(); } catch (Exception) { } }
            }
        }

        public void Dispose() => _listener.Close();
    }
}
