// Stand-in for the Sentinel EMS licence server (the web service SentinelEmsService calls).
using System;
using System.Net;
using System.Threading.Tasks;

namespace EmsServer
{
    /// <summary>
    /// Listens on a host of this machine and refuses every request: the user login is unauthorised
    /// and every product key, entitlement or activation is not found.
    /// </summary>
    public sealed class RefusingEmsServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();

        /// <param name="hostname">The EMS host, e.g. http://localhost:21947</param>
        public RefusingEmsServer(string hostname)
        {
            _listener.Prefixes.Add(hostname.TrimEnd('/') + "/");
            _listener.Start();
            Task.Run(Serve);
        }

        private async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException)
                {
                    return;
                }
                context.Response.StatusCode = context.Request.Url.AbsolutePath.EndsWith("/login.ws")
                    ? (int)HttpStatusCode.Unauthorized
                    : (int)HttpStatusCode.NotFound;
                // No connection is kept open, so nothing reaches a listener that has been closed.
                context.Response.KeepAlive = false;
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
