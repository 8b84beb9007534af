// Stand-in for UnityEngine.Resources: data files are TextAssets; views are plain-text prefab files (format in
// README.md) read by Prefab.Build into asset trees that Instantiate copies.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;
public static class Resources
{
    static string _root;
    static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
    /// <summary>The first "Resources" folder holding settings.json above the working or program folder.</summary>
    public static string root
    {
        get
        {
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (var d = new DirectoryInfo(start); _root == null && d != null; d = d.Parent)
                    if (File.Exists(Path.Combine(d.FullName, "Resources", "settings.json"))) _root = Path.Combine(d.FullName, "Resources");
            return _root;
        }
    }

    public static Object Load(string path) { return Load(path, typeof(GameObject)); }
    public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
    public static Object Load(string path, Type type)
    {
        if (type == typeof(TextAsset))
        {
            foreach (var ext in new[] { "", ".txt", ".json" })
                if (File.Exists(Path.Combine(root, path + ext)))
                    return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(Path.Combine(root, path + ext)) };
            return null;
        }
        if (!prefabs.TryGetValue(path, out var go))
        {
            string file = Path.Combine(root, path + ".txt");
            if (!File.Exists(file)) return null;
            prefabs[path] = go = Prefab.Build(file);
        }
        return typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : go;
    }
}

/// <summary>Reads a view file into an asset object tree (no lifecycle runs until it is instantiated).</summary>
public static class Prefab
{
    static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    public static GameObject Build(string file)
    {
        var lines = File.ReadAllLines(file);
        var stack = new List<GameObject>();
        var sets = new List<Tuple<GameObject, string, string, int>>();
        Engine.assetMode++;
        try
        {
            for (int n = 0; n < lines.Length; n++)
            {
                string text = lines[n].Trim();
                if (text.Length == 0 || text.StartsWith("#")) continue;
                int depth = (lines[n].Length - lines[n].TrimStart().Length) / 2;
                string where = file + ":" + (n + 1) + ": ";
                int eq = text.IndexOf('=');
                if (depth > stack.Count || (depth == 0) != (stack.Count == 0) || (text.StartsWith(".") && eq < 0))
                    throw new FormatException(where + "bad line");
                if (text.StartsWith("."))
                {
                    sets.Add(Tuple.Create(stack[depth - 1], text.Substring(1, eq - 1).Trim(), text.Substring(eq + 1).Trim(), n + 1));
                    continue;
                }
                bool inactive = text.StartsWith("!");
                if (inactive) text = text.Substring(1).Trim();
                GameObject go;
                if (text.StartsWith("<"))
                {
                    int close = text.IndexOf('>');
                    go = Build(Path.Combine(Resources.root, text.Substring(text.IndexOf("<=") + 2).Trim() + ".txt"));
                    go.name = text.Substring(1, close - 1);
                }
                else
                {
                    int colon = text.IndexOf(':');
                    go = new GameObject(colon < 0 ? text : text.Substring(0, colon).Trim());
                    if (colon >= 0)
                        foreach (var c in text.Substring(colon + 1).Split(',').Select(s => s.Trim()).Where(s => s != ""))
                            go.AddComponent(TypeOf(c) ?? throw new FormatException(where + "unknown component " + c));
                }
                if (inactive) go.SetActive(false);
                if (depth > 0) go.transform.SetParent(stack[depth - 1].transform, false);
                stack.RemoveRange(depth, stack.Count - depth);
                stack.Add(go);
            }
            foreach (var s in sets)
            {
                try { Set(s.Item1, s.Item2, s.Item3, stack[0]); }
                catch (Exception e) { throw new FormatException(file + ":" + s.Item4 + ": " + e.Message, e); }
            }
            return stack[0];
        }
        finally { Engine.assetMode--; }
    }

    public static Type TypeOf(string name)
    {
        if (types.TryGetValue(name, out var t)) return t;
        try { Assembly.Load("Game"); } catch (Exception) { }
        foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
        {
            Type[] all;
            try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types.Where(x => x != null).ToArray(); }
            t = all.FirstOrDefault(x => (x.Name == name || x.FullName == name) && typeof(Component).IsAssignableFrom(x));
            if (t != null) break;
        }
        return t == null ? null : types[name] = t;
    }

    internal static FieldInfo FieldOf(Type t, string name)
    {
        for (; t != null; t = t.BaseType) { var f = t.GetField(name, All); if (f != null) return f; }
        return null;
    }
    internal static PropertyInfo PropertyOf(Type t, string name)
    {
        for (; t != null; t = t.BaseType)
        {
            var p = t.GetProperty(name, All);
            if (p != null && p.CanWrite) return p;
        }
        return null;
    }

    static void Set(GameObject go, string member, string raw, GameObject root)
    {
        string comp = null;
        int dot = member.LastIndexOf('.');
        if (dot >= 0) { comp = member.Substring(0, dot); member = member.Substring(dot + 1); }
        foreach (var c in go.comps.Skip(1).Concat(new Component[] { go.transform }))
        {
            if (comp != null && c.GetType().Name != comp) continue;
            var f = FieldOf(c.GetType(), member);
            var p = f == null ? PropertyOf(c.GetType(), member) : null;
            if (f == null && p == null) continue;
            var value = Convert(raw, f != null ? f.FieldType : p.PropertyType, root);
            if (f != null) f.SetValue(c, value); else p.SetValue(c, value);
            Engine.setByView.GetOrCreateValue(c).Add(member);
            return;
        }
        throw new MissingMemberException("no component of " + go.name + " has " + (comp == null ? "" : comp + ".") + member);
    }

    static object Convert(string raw, Type type, GameObject root)
    {
        if (raw == "null") return null;
        if (raw.StartsWith("[") && raw.EndsWith("]") && type != typeof(string))
        {
            var elem = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
            var items = Split(raw.Substring(1, raw.Length - 2)).Select(s => Convert(s, elem, root)).ToArray();
            if (type.IsArray) { var a = Array.CreateInstance(elem, items.Length); items.CopyTo(a, 0); return a; }
            var l = (System.Collections.IList)Activator.CreateInstance(type);
            foreach (var i in items) l.Add(i);
            return l;
        }
        if (raw.StartsWith("@"))
        {
            var t = raw.Length == 1 ? root.transform : root.transform.Find(raw.Substring(1));
            if (t == null) throw new ArgumentException("no object at " + raw);
            return AsType(t.gameObject, type, raw);
        }
        if (raw.StartsWith("prefab:"))
            return AsType(Resources.Load<GameObject>(raw.Substring(7)) ?? throw new ArgumentException("no view " + raw), type, raw);
        if (raw.Length >= 2 && raw.StartsWith("\"") && raw.EndsWith("\""))
            raw = raw.Substring(1, raw.Length - 2).Replace("\\n", "\n").Replace("\\\"", "\"").Replace("\\\\", "\\");
        if (type == typeof(string) || type == typeof(object)) return raw;
        if (type.IsEnum) return Enum.Parse(type, raw, true);
        return System.Convert.ChangeType(raw, Nullable.GetUnderlyingType(type) ?? type, CultureInfo.InvariantCulture);
    }

    static object AsType(GameObject go, Type type, string raw)
    {
        if (type.IsAssignableFrom(typeof(GameObject))) return go;
        return go.GetComponent(type) ?? throw new ArgumentException(raw + " has no " + type.Name);
    }

    static IEnumerable<string> Split(string s)
    {
        int level = 0, start = 0;
        bool quoted = false;
        for (int i = 0; i <= s.Length; i++)
        {
            if (i == s.Length || (s[i] == ',' && level == 0 && !quoted))
            {
                var part = s.Substring(start, i - start).Trim();
                if (part != "") yield return part;
                start = i + 1;
            }
            else if (s[i] == '"' && (i == 0 || s[i - 1] != '\\')) quoted = !quoted;
            else if (!quoted && (s[i] == '[' || s[i] == '(')) level++;
            else if (!quoted && (s[i] == ']' || s[i] == ')')) level--;
        }
    }
}
