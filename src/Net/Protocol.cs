/*
 * CmdAttribute tags a class with a command id and reply type. Command.Get scans the assembly on
 * first use and then looks ids up in its cached dictionary. MessageCodec serializes objects by
 * reflection through BinaryWriter, which is little-endian, writing the fields of message classes
 * and recursing into arrays and nested messages. Encode and Decode are the entry points. Decode
 * turns empty data into a default value, except for a message type with no fields, which comes
 * back as a fresh instance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Basic.Net.Protocol
{
    // 命令号 -> 回复类型（null 表示无回复体）
    [AttributeUsage(AttributeTargets.Class)]
    public class CmdAttribute : Attribute
    {
        public readonly int id;
        public readonly Type replyType;
        public CmdAttribute(int id, Type replyType, string desc, bool flag)
        {
            this.id = id; this.replyType = replyType;
        }
    }

    public class Command
    {
        static Dictionary<int, CmdAttribute> _all;

        // 本程序集里所有带 [Cmd] 的命令；同号取第一个
        public static CmdAttribute Get(int id)
        {
            // Fills a local dictionary and assigns _all only once it is complete.
            if (_all == null)
            {
                var all = new Dictionary<int, CmdAttribute>();
                foreach (Type t in typeof(Command).Assembly.GetTypes())
                {
                    var a = t.GetCustomAttribute<CmdAttribute>();
                    if (a != null && !all.ContainsKey(a.id)) all[a.id] = a;
                }
                _all = all;
            }
            CmdAttribute r;
            // An unknown id gives null.
            return _all.TryGetValue(id, out r) ? r : null;
        }
    }

    // 回复监听：错误码（0 成功）与解出的回复
    public delegate void PtAction<T>(int errorCode, T data);
}

namespace Basic.Net.Stream.Utility
{
    // 按声明顺序读写消息的公共字段；数组前写长度，嵌套消息前写有无标记，字符串前写字节数（-1 为 null）
    public static class MessageCodec
    {
        static readonly ConcurrentDictionary<Type, FieldInfo[]> _fields = new ConcurrentDictionary<Type, FieldInfo[]>();

        static FieldInfo[] Fields(Type t)
        {
            // Field order is the wire order. Each type's list is computed once and cached in a
            // concurrent dictionary.
            return _fields.GetOrAdd(t, x => x.GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.MetadataToken).ToArray());
        }

        public static byte[] Encode(object body, Type type = null)
        {
            // A null body encodes to zero bytes, which Decode turns into null or a default.
            if (body == null) return new byte[0];
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            type = type ?? body.GetType();
            // A top-level message writes its fields directly, with no presence flag, unlike nested
            // ones.
            if (IsMessage(type)) WriteFields(w, body, type); else Write(w, body, type);
            return ms.ToArray();
        }

        public static object Decode(Type type, byte[] data)
        {
            if (type == null) return null;
            // Decode(typeof(int), empty) gives 0, and a message with fields gives null. A message
            // with no fields skips this and becomes a new instance.
            if ((data == null || data.Length == 0) && (!IsMessage(type) || Fields(type).Length > 0))
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            var r = new BinaryReader(new MemoryStream(data ?? new byte[0]));
            return IsMessage(type) ? ReadFields(r, type) : Read(r, type);
        }

        static bool IsMessage(Type t) { return t.IsClass && t != typeof(string) && !t.IsArray; }

        static void WriteFields(BinaryWriter w, object v, Type t)
        {
            foreach (FieldInfo f in Fields(t)) Write(w, f.GetValue(v), f.FieldType);
        }

        static object ReadFields(BinaryReader r, Type t)
        {
            // Needs a public parameterless constructor.
            object v = Activator.CreateInstance(t);
            foreach (FieldInfo f in Fields(t)) f.SetValue(v, Read(r, f.FieldType));
            return v;
        }

        static void Write(BinaryWriter w, object v, Type t)
        {
            // An int body of 13 encodes as four bytes, 0D 00 00 00. Convert throws
            // OverflowException when a value does not fit the field type.
            if (t == typeof(byte)) w.Write(Convert.ToByte(v));
            else if (t == typeof(short)) w.Write(Convert.ToInt16(v));
            else if (t == typeof(int)) w.Write(Convert.ToInt32(v));
            else if (t == typeof(long)) w.Write(Convert.ToInt64(v));
            else if (t == typeof(bool)) w.Write(Convert.ToBoolean(v));
            else if (t == typeof(string))
            {
                // Null writes length -1, while an empty string writes 0, so the two stay distinct.
                if (v == null) { w.Write(-1); return; }
                byte[] b = Encoding.UTF8.GetBytes((string)v);
                w.Write(b.Length); w.Write(b);
            }
            else if (t.IsArray)
            {
                var a = (Array)v;
                // A null array writes length 0, so it decodes as an empty array, not null.
                w.Write(a == null ? 0 : a.Length);
                if (a != null) foreach (object e in a) Write(w, e, t.GetElementType());
            }
            else if (IsMessage(t))
            {
                // A one-byte presence flag comes before each nested message.
                w.Write(v != null);
                if (v != null) WriteFields(w, v, t);
            }
            else throw new NotSupportedException("codec: " + t);
        }

        static object Read(BinaryReader r, Type t)
        {
            if (t == typeof(byte)) return r.ReadByte();
            if (t == typeof(short)) return r.ReadInt16();
            if (t == typeof(int)) return r.ReadInt32();
            if (t == typeof(long)) return r.ReadInt64();
            if (t == typeof(bool)) return r.ReadBoolean();
            if (t == typeof(string))
            {
                int n = r.ReadInt32();
                // At the end of the stream ReadBytes returns fewer bytes rather than throwing.
                return n < 0 ? null : Encoding.UTF8.GetString(r.ReadBytes(n));
            }
            if (t.IsArray)
            {
                Type et = t.GetElementType();
                var a = Array.CreateInstance(et, r.ReadInt32());
                for (int i = 0; i < a.Length; i++) a.SetValue(Read(r, et), i);
                return a;
            }
            if (IsMessage(t)) return r.ReadBoolean() ? ReadFields(r, t) : null;
            // Types outside byte, short, int, long, bool, string, arrays and classes, such as
            // float or any enum, throw here and in Write.
            throw new NotSupportedException("codec: " + t);
        }
    }
}
