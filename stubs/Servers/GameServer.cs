// Stand-in for the game server: TCP on GameConfig.IP (127.0.0.1):GAMEPORT, the same frames and codec as ProtocolManager
// (int length, int cmd, int error code, body), state in memory from stubs/Servers/seed.json.
// How the areas plug in:
//  - Handlers: stubs/Servers/<Area>Handlers.cs holds `public partial class GameServer { partial void RegisterTreasure() {...} }`
//    (hooks: RegisterTreasure, RegisterBattle, RegisterTown). Inside, read your seed section
//    (Section("treasure"), From<T>(json)) into fields of your part, then On<TUp>(cmd, up => reply) or On(cmd, () => reply).
//    The reply is encoded as the Cmd's reply type: a message, an array, a bare int/long, or null when the Cmd has none.
//    Answer an error with `throw new Fail(code)`; an unknown cmd gets ERR_UNKNOWN, a crashing handler ERR_FAIL.
//    Handlers run one at a time (one lock); Reset() reloads the seed and registers again (tests).
//  - Clock: NowSeconds, shifted by the settable ClockOffset (tests).
//  - The bind server and the CDN (BindServer.cs, CdnServer.cs) answer HTTP requests that Program.Listen hands them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Basic.Managers;
using Basic.Net.Protocol;
using Basic.Net.Stream.Utility;
using LitJson;
using NetProtocol;

namespace Servers
{
    public static class Program
    {
        public static GameServer game;
        public static BindServer bind;

        /// <summary>Starts the three servers at the settings' address (127.0.0.1) and ports (GameConfig loaded).</summary>
        public static void StartAll()
        {
            game = new GameServer();
            game.Start(GameConfig.GAMEPORT);
            bind = new BindServer();
            Listen(GameConfig.BINDPORT, bind.Serve);
            Listen(new Uri(GameConfig.HOST).Port, new CdnServer().Serve);
        }

        // HTTP on the settings' address and this port; each request is served on its own task.
        static void Listen(int port, Action<HttpListenerContext> serve)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://" + GameConfig.IP + ":" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                while (true) { var ctx = listener.GetContext(); Task.Run(() => serve(ctx)); }
            }) { IsBackground = true, Name = "http-" + port }.Start();
        }
    }

    public partial class GameServer
    {
        public const int ERR_UNKNOWN = 404, ERR_FAIL = 500;
        public class Fail : Exception { public readonly int code; public Fail(int code) : base("error " + code) { this.code = code; } }

        public static TimeSpan ClockOffset;
        public static int NowSeconds { get { return (int)(DateTimeOffset.UtcNow + ClockOffset).ToUnixTimeSeconds(); } }

        JsonData _seed;
        readonly Dictionary<int, Func<byte[], object>> _handlers = new Dictionary<int, Func<byte[], object>>();
        readonly object _lock = new object();

        public GameServer() { Reset(); }

        public void Reset()
        {
            lock (_lock)
            {
                string root = Directory.GetParent(GameConfig.ResourcesDir()).FullName;
                _seed = JsonMapper.ToObject(File.ReadAllText(Path.Combine(root, "stubs", "Servers", "seed.json")));
                _handlers.Clear();
                RegisterCore();
                RegisterTreasure();
                RegisterBattle();
                RegisterTown();
            }
        }

        partial void RegisterTreasure();
        partial void RegisterBattle();
        partial void RegisterTown();

        public JsonData Section(string name) { return _seed.ContainsKey(name) ? _seed[name] : null; }

        public static T From<T>(JsonData json) { return JsonMapper.ToObject<T>(json.ToJson()); }

        public void On<TUp>(int cmd, Func<TUp, object> fn) { _handlers[cmd] = body => fn((TUp)MessageCodec.Decode(typeof(TUp), body)); }

        public void On(int cmd, Func<object> fn) { _handlers[cmd] = body => fn(); }

        // 一个请求的回复：错误码与按 Cmd 回复类型编码的消息体
        public int Handle(int cmd, byte[] body, out byte[] reply)
        {
            reply = new byte[0];
            Func<byte[], object> h;
            lock (_lock)
            {
                if (!_handlers.TryGetValue(cmd, out h)) return ERR_UNKNOWN;
                try
                {
                    object r = h(body);
                    CmdAttribute a = Command.Get(cmd);
                    if (a != null && a.replyType != null) reply = MessageCodec.Encode(r, a.replyType);
                    return 0;
                }
                catch (Fail f) { return f.code; }
                catch (Exception e) { Console.Error.WriteLine("[game] " + cmd + " failed: " + e); return ERR_FAIL; }
            }
        }

        public void Start(int port)
        {
            var listener = new TcpListener(IPAddress.Parse(GameConfig.IP), port);
            listener.Start();
            new Thread(() =>
            {
                try { while (true) { var c = listener.AcceptTcpClient(); new Thread(Serve) { IsBackground = true }.Start(c); } }
                catch (Exception) { }
            }) { IsBackground = true, Name = "game-accept" }.Start();
        }

        void Serve(object o)
        {
            using (var c = (TcpClient)o)
            {
                c.NoDelay = true;
                var s = c.GetStream();
                int cmd, code; byte[] body, reply;
                try
                {
                    while (ProtocolManager.ReadFrame(s, out cmd, out code, out body))
                    {
                        code = Handle(cmd, body, out reply);
                        Console.Error.WriteLine("[game] " + cmd + " -> " + code);
                        ProtocolManager.WriteFrame(s, cmd, code, reply);
                    }
                }
                catch (IOException) { }
            }
        }

        // 开始数据与绑定通知
        public SendBindMsgUp lastBind;

        void RegisterCore()
        {
            On(10001, () => From<Get_player_infoDown>(Section("player")));
            On<SendBindMsgUp>(10002, up => { lastBind = up; return null; });
        }
    }
}
