// Stand-in for the bundle CDN: HTTP on GameConfig.IP (127.0.0.1) at the port of GameConfig.HOST, serving the files
// under stubs/Servers/cdn (the version bundle config and a few small bundles). Bundles are sent in small timed chunks so
// a download shows progress.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace Servers
{
    public class CdnServer
    {
        const int ChunkDelayMs = 40;
        readonly string _root = Path.Combine(Path.GetDirectoryName(GameConfig.ResourcesDir()), "stubs", "Servers", "cdn");

        public void Serve(HttpListenerContext ctx)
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
                    if (slow) Thread.Sleep(ChunkDelayMs);
                }
                ctx.Response.Close();
            }
            catch (Exception e) { Console.Error.WriteLine("[cdn] " + e.Message); }
        }
    }
}
