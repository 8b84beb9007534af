/*
 * Pairs each request with a later queued frame. SendMessage counts the request in _pending and
 * writes it under _sendLock. If the write fails, it queues an ERR_NET frame instead, so listeners
 * hear back either way. Dispatch drains the queue and lowers _pending for each frame; the queue
 * and _pending together drive waiting. Listeners are kept as untyped delegates per command number
 * and called by reflection with (code, data), so each handler's parameter types must match its
 * command's reply type.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Basic.Net.Protocol;
using Basic.Net.Stream.Utility;

namespace Basic.Managers
{
    // 与游戏服的 TCP 连接。帧：int 长度(后续字节数)、int 命令号、int 错误码、消息体（小端）。
    // 回复由读线程入队，在帧上（Dispatch，由 GameMain.Update 调用）解码并交给该命令号的监听。
    public class ProtocolManager
    {
        public const int ERR_NET = -1;  // 未连接或连接断开
        public static readonly ProtocolManager instance = new ProtocolManager();

        /// <summary>
        /// Static, so listeners survive Close and reconnects; handlers run in registration order,
        /// and one added twice runs twice.
        /// </summary>
        static readonly Dictionary<int, List<Delegate>> _listeners = new Dictionary<int, List<Delegate>>();
        /// <summary>
        /// Filled by the read thread and by failed sends and emptied by Dispatch and Close, which
        /// may run on different threads.
        /// </summary>
        readonly ConcurrentQueue<Frame> _replies = new ConcurrentQueue<Frame>();
        class Frame { public int cmd, code; public byte[] body; }
        /// <summary>
        /// Keeps whole frames together so writes from different threads never interleave on the
        /// stream.
        /// </summary>
        readonly object _sendLock = new object();
        readonly Func<bool> _idle;
        TcpClient _client;
        NetworkStream _stream;
        /// <summary>
        /// Volatile because the read thread clears it while other threads read it.
        /// </summary>
        volatile bool _connected;
        int _pending;

        ProtocolManager() { _idle = () => waiting; }

        // 有请求在等回复或有回复未派发时为真
        public bool waiting { get { return !_replies.IsEmpty || (_connected && _pending > 0); } }

        public void Connect(string ip, int port)
        {
            UnityEngine.Engine.idleChecks.Add(_idle);
            _client = new TcpClient();
            // Turns off Nagle buffering so each small frame leaves at once.
            _client.NoDelay = true;
            _client.Connect(ip, port);
            _stream = _client.GetStream();
            _connected = true;
            var t = new Thread(_ReadLoop) { IsBackground = true, Name = "net-read" };
            t.Start(_stream);
        }

        public void Close()
        {
            _connected = false;
            if (_client != null) _client.Close();
            _client = null;
            _pending = 0;
            Frame f;
            while (_replies.TryDequeue(out f)) { }
        }

        public static void Send(int cmd) { instance.SendMessage(cmd, null); }

        public static void Send(int cmd, object body) { instance.SendMessage(cmd, body); }

        public void SendMessage(int cmd, object body)
        {
            byte[] payload = MessageCodec.Encode(body);
            // Counted before the write so that a failed write, which queues an error frame, still
            // balances the decrement in Dispatch.
            Interlocked.Increment(ref _pending);
            Log.Debug("[net] send " + cmd);
            try
            {
                lock (_sendLock)
                {
                    if (!_connected) throw new IOException("not connected");
                    WriteFrame(_stream, cmd, 0, payload);
                }
            }
            catch (Exception e)
            {
                Log.Error("[net] send " + cmd + " failed: " + e.Message);
                // Has no body: Dispatch skips decoding for nonzero codes, so listeners get
                // (ERR_NET, null).
                _replies.Enqueue(new Frame { cmd = cmd, code = ERR_NET });
            }
        }

        public static void AddListener<T>(int cmd, T handler) where T : Delegate
        {
            List<Delegate> list;
            if (!_listeners.TryGetValue(cmd, out list)) _listeners[cmd] = list = new List<Delegate>();
            list.Add(handler);
        }

        public static void RemoveListener<T>(int cmd, T handler) where T : Delegate
        {
            List<Delegate> list;
            if (_listeners.TryGetValue(cmd, out list)) list.Remove(handler);
        }

        // 派发已收到的回复：按命令的回复类型解码，连同错误码交给监听
        public void Dispatch()
        {
            Frame r;
            while (_replies.TryDequeue(out r))
            {
                int cmd = r.cmd, code = r.code;
                CmdAttribute attr = Command.Get(cmd);
                object data = null;
                try
                {
                    // Decodes only successful frames of a known command; otherwise, or if decoding
                    // throws, listeners still run with null data.
                    if (code == 0 && attr != null) data = MessageCodec.Decode(attr.replyType, r.body);
                }
                catch (Exception e) { Log.Error("[net] decode " + cmd + ": " + e.Message); }
                Log.Debug("[net] recv " + cmd + (code != 0 ? " error " + code : ""));
                List<Delegate> list;
                if (_listeners.TryGetValue(cmd, out list))
                    foreach (Delegate d in list.ToArray())
                    {
                        // Iterates a copy, so handlers may add or remove listeners. A throwing
                        // handler arrives wrapped in TargetInvocationException, and mismatched
                        // parameters raise ArgumentException; both are logged and the next handler
                        // runs.
                        try { d.DynamicInvoke(code, data); }
                        catch (TargetInvocationException e) { Log.Error("[net] listener " + cmd + ": " + e.InnerException); }
                        catch (ArgumentException e) { Log.Error("[net] listener " + cmd + " type: " + e.Message); }
                    }
                if (_pending > 0) Interlocked.Decrement(ref _pending);
            }
        }

        public static void WriteFrame(Stream s, int cmd, int code, byte[] payload)
        {
            var w = new BinaryWriter(s);
            // The length counts the two ints after it plus the payload: a 5-byte payload gives
            // length 13 and 17 bytes on the wire.
            w.Write(8 + payload.Length); w.Write(cmd); w.Write(code); w.Write(payload);
            w.Flush();
        }

        // 读一帧；连接关闭时返回 false
        public static bool ReadFrame(Stream s, out int cmd, out int code, out byte[] payload)
        {
            cmd = code = 0; payload = null;
            var r = new BinaryReader(s);
            try
            {
                int len = r.ReadInt32();
                cmd = r.ReadInt32(); code = r.ReadInt32();
                // If len is below 8, the count goes negative and ReadBytes throws, which the catch
                // turns into false.
                payload = r.ReadBytes(len - 8);
                // A stream that ends mid-frame makes ReadBytes return fewer bytes, which also
                // counts as closed.
                return payload.Length == len - 8;
            }
            catch (Exception) { return false; }
        }

        void _ReadLoop(object o)
        {
            var s = (NetworkStream)o;
            int cmd, code; byte[] payload;
            while (ReadFrame(s, out cmd, out code, out payload)) _replies.Enqueue(new Frame { cmd = cmd, code = code, body = payload });
            // From here, waiting ignores _pending and later sends become ERR_NET replies.
            _connected = false;
        }
    }
}
