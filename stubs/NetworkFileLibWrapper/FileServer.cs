// Stand-in for the recording file server: serves a folder laid out as <callId>/<startMs>/<file>
// over HTTP at a host:port of this machine (list as JSON, get, put, delete), as FileManager asks for it.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace NetworkFileLibWrapper
{
    public sealed class FileServer : IDisposable
    {
        private readonly HttpListener m_Listener = new HttpListener();
        private readonly string m_Root;

        /// <summary>Host:port to hand to FileManager as "http://" + Host.</summary>
        public string Host { get; private set; }

        /// <summary>Serves root on a free loopback port.</summary>
        public FileServer(string root) : this(root, "127.0.0.1:" + FreePort())
        {
        }

        /// <summary>Serves root at host:port (on this machine).</summary>
        public FileServer(string root, string host)
        {
            m_Root = root;
            Host = host;
            m_Listener.Prefixes.Add("http://" + Host + "/");
            m_Listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private static int FreePort()
        {
            var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private void Serve()
        {
            while (m_Listener.IsListening)
            {
                HttpListenerContext context;
                try { context = m_Listener.GetContext(); }
                catch (Exception) { return; }
                try { Handle(context); }
                catch (Exception) { context.Response.StatusCode = 404; }
                context.Response.Close();
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var parts = context.Request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            string dir = Path.Combine(m_Root, parts[0], parts[1]);
            var response = context.Response;
            if (parts.Length == 2 && context.Request.HttpMethod == "DELETE")
            {
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
            }
            else if (parts.Length == 2)
            {
                var names = Directory.Exists(dir) ? Directory.GetFiles(dir).Select(Path.GetFileName) : new string[0];
                var json = Encoding.UTF8.GetBytes("{\"FileList\":[" + string.Join(",", names.Select(n => "\"" + n + "\"")) + "]}");
                response.OutputStream.Write(json, 0, json.Length);
            }
            else if (context.Request.HttpMethod == "PUT")
            {
                Directory.CreateDirectory(dir);
                using (var file = File.Create(Path.Combine(dir, parts[2])))
                    context.Request.InputStream.CopyTo(file);
            }
            else
            {
                string path = parts[2] == "video" ? Directory.GetFiles(dir, "video.*").First() : Path.Combine(dir, parts[2]);
                using (var file = File.OpenRead(path))
                {
                    response.ContentLength64 = file.Length;
                    file.CopyTo(response.OutputStream);
                }
            }
        }

        public void Dispose()
        {
            m_Listener.Close();
        }
    }
}
