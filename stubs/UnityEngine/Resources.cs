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

    /// <summary>
    /// Always loads a view as a GameObject, so a data file at the path is never returned here;
    /// Unity's untyped Load returns whatever asset sits at the path.
    /// </summary>
    public static Object Load(string path) { return Load<GameObject>(path); }
    public static T Load<T>(string path) where T : Object
    {
        if (typeof(T) == typeof(TextAsset))
        {
            foreach (var ext in new[] { ".txt", ".json" })
                if (File.Exists(Path.Combine(root, path + ext)))
                    return (T)(Object)new TextAsset { text = File.ReadAllText(Path.Combine(root, path + ext)) };
            return null;
        }
        if (!prefabs.TryGetValue(path, out var go))
        {
            string file = Path.Combine(root, path + ".txt");
            if (!File.Exists(file)) return null;
            prefabs[path] = go = Prefab.Build(file);
        }
        // For any T other than GameObject or Object this cast throws InvalidCastException once a
        // view exists at the path, where Unity returns null for an asset of the wrong type.
        return (T)(Object)go;
    }
}

/// <summary>Reads a view file into an asset object tree (no lifecycle runs until it is instantiated).</summary>
static class Prefab
{
    static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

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
                int colon = text.IndexOf(':');
                var go = new GameObject(colon < 0 ? text : text.Substring(0, colon).Trim());
                if (colon >= 0)
                    foreach (var c in text.Substring(colon + 1).Split(',').Select(s => s.Trim()).Where(s => s != ""))
                        go.AddComponent(TypeOf(c) ?? throw new FormatException(where + "unknown component " + c));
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

    static Type TypeOf(string name)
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

    // Sets a public field of the first of the object's components that has it (".Comp.field" picks the component).
    static void Set(GameObject go, string member, string raw, GameObject root)
    {
        string comp = null;
        int dot = member.LastIndexOf('.');
        if (dot >= 0) { comp = member.Substring(0, dot); member = member.Substring(dot + 1); }
        foreach (var c in go.comps.Skip(1))
        {
            var f = c.GetType().GetField(member);
            if ((comp != null && c.GetType().Name != comp) || f == null) continue;
            f.SetValue(c, Convert(raw, f.FieldType, root));
            return;
        }
        throw new MissingMemberException("no component of " + go.name + " has " + (comp == null ? "" : comp + ".") + member);
    }

    static object Convert(string raw, Type type, GameObject root)
    {
        if (raw.StartsWith("@"))
        {
            var t = root.transform.Find(raw.Substring(1));
            if (t == null) throw new ArgumentException("no object at " + raw);
            return AsType(t.gameObject, type, raw);
        }
        if (raw.StartsWith("prefab:"))
            return AsType(Resources.Load<GameObject>(raw.Substring(7)) ?? throw new ArgumentException("no view " + raw), type, raw);
        if (raw.Length >= 2 && raw.StartsWith("\"") && raw.EndsWith("\""))
            raw = raw.Substring(1, raw.Length - 2);
        if (type == typeof(string)) return raw;
        return System.Convert.ChangeType(raw, type, CultureInfo.InvariantCulture);
    }

    static object AsType(GameObject go, Type type, string raw)
    {
        if (type.IsAssignableFrom(typeof(GameObject))) return go;
        return go.GetComponent(type) ?? throw new ArgumentException(raw + " has no " + type.Name);
    }
}
