/*
 * Provides a minimal HTTP server over HttpListener. The constructor registers the prefixes and
 * starts listening at once. Run starts a background loop that hands each request to a pool thread,
 * which sends the responder delegate's string back as UTF-8 with status 200. Stop ends listening,
 * which makes the blocked GetContext throw, and that exception quietly ends the loop.
 */
using System;
using System.Net;
using System.Runtime;
using System.Security.Principal;
using System.Text;
using System.Threading;

namespace Melvitia.DataLinkCommon
{
    public class WebServer
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly Func<HttpListenerRequest, string> _responderMethod;

        public WebServer(string[] prefixes, Func<HttpListenerRequest, string> method)
        {
            if (!HttpListener.IsSupported)
                throw new NotSupportedException("Needs Windows XP SP2, Server 2003 or later.");
            
            if (prefixes == null || prefixes.Length == 0)
                throw new ArgumentException("prefixes");

            if (method == null)
                throw new ArgumentException("method");

            foreach (string s in prefixes)
                _listener.Prefixes.Add(s);

            _responderMethod = method;
            // Start throws here if a prefix cannot be registered, so no half-started server object
            // is returned.
            _listener.Start();
        }

        public WebServer(Func<HttpListenerRequest, string> method, params string[] prefixes)
            : this(prefixes, method) { }

        public void Run()
        {
            ThreadPool.QueueUserWorkItem((o) =>
            {
                try
                {
                    while (_listener.IsListening)
                    {
                        // GetContext blocks and is evaluated before each item is queued. The loop
                        // therefore accepts one request at a time, while the responses are
                        // produced in parallel on pool threads.
                        ThreadPool.QueueUserWorkItem((c) =>
                        {
                            var ctx = c as HttpListenerContext;
                            try
                            {
                                // Setting status 500 first matters if the responder throws. The
                                // exception is swallowed, and the client gets an empty 500
                                // response when the stream closes.
                                ctx.Response.StatusCode = (int)HttpStatusCode.InternalServerError; // until the page is made
                                string rstr = _responderMethod(ctx.Request);
                                byte[] buf = Encoding.UTF8.GetBytes(rstr);
                                ctx.Response.StatusCode = (int)HttpStatusCode.OK;
                                // ContentLength64 must be set before the first write to the output
                                // stream.
                                ctx.Response.ContentLength64 = buf.Length;
                                ctx.Response.OutputStream.Write(buf, 0, buf.Length);
                            }
                            catch { } // suppress any exceptions
                            finally
                            {
                                // always close the stream
                                ctx.Response.OutputStream.Close();
                            }
                        }, _listener.GetContext());
                    }
                }
                catch { } // suppress any exceptions
            });
        }

        public void Stop()
        {
            // After Close the listener cannot be started again, so serving again needs a new
            // WebServer.
            _listener.Stop();
            _listener.Close();
        }
    }
}
