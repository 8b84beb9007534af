// Stand-in for the bundle CDN: HTTP on the port of GameConfig.HOST (127.0.0.1), serving the files under stubs/Servers/cdn
// (the version bundle config and a few small bundles). Bundles are sent in small timed chunks so a download shows progress.
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Servers
{
    public class CdnServer
    {
        public static int chunkDelayMs = 40;
        HttpListener _listener;
        string _root;

        public void Start(int port)
        {
            _root = Path.Combine(Path.GetDirectoryName(GameConfig.ResourcesDir()), "stubs", "Servers", "cdn");
            _listener = new HttpListener();
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            _listener.BeginGetContext(OnContext, null);
        }

        public void Stop() { try { _listener.Close(); } catch (ObjectDisposedException) { } }

        void OnContext(IAsyncResult ar)
        {
            HttpListenerContext ctx;
            try { ctx = _listener.EndGetContext(ar); _listener.BeginGetContext(OnContext, null); }
            catch (Exception) { return; }
            Task.Run(() => Serve(ctx));
        }

        void Serve(HttpListenerContext ctx)
        {
            try
            {
                string rel = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/');
                string path = Path.GetFullPath(Path.Combine(_root, rel));
                if (!path.StartsWith(_root + Path.DirectorySeparatorChar) || !File.Exists(path))
                {
                    ctx.Response.StatusCode = 404;
                    ctx.Response.Close();
                    return;
                }
                byte[] data = File.ReadAllBytes(path);
                ctx.Response.ContentLength64 = data.Length;
                bool slow = rel.StartsWith("bundles/");
                for (int i = 0; i < data.Length; i += 256)
                {
                    ctx.Response.OutputStream.Write(data, i, Math.Min(256, data.Length - i));
                    ctx.Response.OutputStream.Flush();
                    if (slow) Thread.Sleep(chunkDelayMs);
                }
                ctx.Response.Close();
            }
            catch (Exception e) { Console.Error.WriteLine("[cdn] " + e.Message); }
        }
    }
}

namespace Servers
{
    public static partial class Program
    {
        public static CdnServer cdn;
        static partial void StartCdn()
        {
            cdn = new CdnServer();
            cdn.Start(new Uri(GameConfig.HOST).Port);
        }
    }
}
