/*
 * Hosts an HttpListener on a free loopback port and answers each request from Files, which is
 * keyed by absolute URL path. Any other path gets 404. SetInfoFile fills the updates.html entry
 * that the program's update check downloads.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace CheckForDuplicatesDazRenderosity.Tests
{
    /// <summary>
    /// Update server on 127.0.0.1 for the tests: answers each path of its updates folder with the content set for it, any other with 404
    /// </summary>
    sealed class TestUpdateServer : IDisposable
    {
        public const string UpdatesPath = "/freeware/3d-related/chk-dup-daz-rr/updates/";
        public const string ZipName = "CheckForDuplicatesDazRenderosity_v101.zip";
        public const int ZipSize = 191;

        private readonly HttpListener listener = new HttpListener();
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly string Address;

        public TestUpdateServer()
        {
            // Binding port 0 makes the system pick a free port. That port is read and released so
            // the HttpListener can take it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add(Address + "/");
            listener.Start();
            // Only one request is awaited at a time; Answer re-arms the listener for the next.
            listener.BeginGetContext(Answer, null);
        }

        /// <summary>
        /// Serves updates.html with the info line for this version
        /// </summary>
        public void SetInfoFile(string version)
        {
            // For example, "v101" gives "<!-- current version: v101
            // CheckForDuplicatesDazRenderosity_v101.zip 191 CheckForDuplicatesDazRenderosity.exe 0
            // -->" inside the page.
            Files[UpdatesPath + "updates.html"] = Encoding.ASCII.GetBytes("<html>\r\n<!-- current version: " + version + " " + ZipName + " " + ZipSize + " CheckForDuplicatesDazRenderosity.exe 0 -->\r\n</html>\r\n");
        }

        private void Answer(IAsyncResult asyncResult)
        {
            HttpListenerContext context;
            try
            {
                // EndGetContext throws once Dispose has closed the listener. The callback then
                // returns without re-arming.
                context = listener.EndGetContext(asyncResult);
            }
            catch (Exception)
            {
                return; // closed
            }
            // Re-arming before writing the answer lets the next request be accepted meanwhile.
            listener.BeginGetContext(Answer, null);

            // Only the path is matched, so a query string doesn't affect the lookup.
            if (Files.TryGetValue(context.Request.Url.AbsolutePath, out byte[] content))
            {
                context.Response.ContentLength64 = content.Length;
                context.Response.OutputStream.Write(content, 0, content.Length);
            }
            else
            {
                // Unknown paths get a 404 with an empty body.
                context.Response.StatusCode = 404;
            }
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
