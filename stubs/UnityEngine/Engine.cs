// Stand-in for the Unity player loop: Engine.Frame runs Start, Update, coroutines and due destroys;
// also Instantiate's copying, Time and Debug (to standard output).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    internal static List<GameObject> objects = new List<GameObject>();
    internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
    internal static List<Coroutine> coroutines = new List<Coroutine>();
    internal static List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
    internal static int assetMode, suspend;
    /// <summary>Each returns true while its subsystem still waits for something (e.g. a request awaiting its reply).</summary>
    public static List<Func<bool>> idleChecks = new List<Func<bool>>();

    /// <summary>Scene objects without a parent, in creation order.</summary>
    public static GameObject[] Roots { get { return objects.Where(g => g.transform.parent == null).ToArray(); } }
    /// <summary>No behaviour awaits its Start and no idle check waits.</summary>
    public static bool Idle { get { return !behaviours.Any(b => b.live && !b.started) && idleChecks.ToArray().All(f => !f()); } }

    public static void Frame(float dt)
    {
        Time.Advance(dt);
        var list = behaviours.ToArray();
        foreach (var b in list)
            if (b.live && !b.started)
            {
                b.started = true;
                Lifecycle(b, "Start");
            }
        foreach (var b in list) if (b.live && b.started) Lifecycle(b, "Update");
        foreach (var c in coroutines.ToArray()) if (c.frame != Time.frameCount) c.Step();
        coroutines.RemoveAll(c => c.done || !c.owner);
        foreach (var p in pendingDestroy.ToArray())
            if (Time.time >= p.Value && pendingDestroy.Remove(p)) DestroyNow(p.Key);
        behaviours.RemoveAll(b => b.destroyed);
    }

    static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
    static MethodInfo Method(Type t, string name)
    {
        string key = t.FullName + "." + name;
        if (methods.TryGetValue(key, out var m)) return m;
        for (var ty = t; ty != null && m == null && ty != typeof(Component); ty = ty.BaseType)
            m = ty.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                  .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 0);
        return methods[key] = m;
    }
    static void Lifecycle(MonoBehaviour b, string name)
    {
        if (b.destroyed) return;
        // The value the call returns is dropped, so a Start or other message written as an
        // IEnumerator never runs as a coroutine here, while Unity runs a Start that returns
        // IEnumerator as a coroutine.
        try { Method(b.GetType(), name)?.Invoke(b, null); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
    }

    /// <summary>A component of an active scene object comes alive: Awake once, then OnEnable.</summary>
    internal static void Wake(Component c)
    {
        if (!(c is MonoBehaviour b) || c.destroyed) return;
        if (!b.awoken)
        {
            b.awoken = true;
            behaviours.Add(b);
            Lifecycle(b, "Awake");
        }
        if (b.gameObject.activeInHierarchy) SetLive(b, true);
    }
    static void SetLive(MonoBehaviour b, bool on)
    {
        if (b.live == on || b.destroyed) return;
        b.live = on;
        // Only turning on calls a message: turning a behaviour off, by deactivation or destroy,
        // never calls OnDisable, unlike Unity, which calls OnDisable whenever a live behaviour is
        // disabled, deactivated or destroyed.
        if (on) Lifecycle(b, "OnEnable");
    }
    /// <summary>An object became active or inactive in the hierarchy: wake or disable its subtree (stopping coroutines).</summary>
    internal static void ActiveChanged(GameObject g, bool on)
    {
        if (g.asset || g.destroyed || (on && (suspend > 0 || !g.activeInHierarchy))) return;
        foreach (var c in g.comps.ToArray())
            if (on) Wake(c);
            else if (c is MonoBehaviour b) { SetLive(b, false); b.StopCoroutines(); }
        foreach (var ch in g.transform.children.ToArray())
            if (ch.gameObject.activeSelf) ActiveChanged(ch.gameObject, on);
    }

    internal static void DestroyNow(Object o)
    {
        if (!o) return;
        if (o is GameObject g)
        {
            ActiveChanged(g, false);
            // OnDestroy runs while the siblings and children still live, as in Unity
            foreach (var c in g.comps.ToArray()) Kill(c);
            foreach (var ch in g.transform.children.ToArray()) DestroyNow(ch.gameObject);
            foreach (var c in g.comps) c.destroyed = true;
            g.transform.parent?.children.Remove(g.transform);
            objects.Remove(g);
        }
        else if (o is Component c && !(c is Transform))
        {
            if (c is MonoBehaviour b) SetLive(b, false);
            Kill(c);
            c.destroyed = true;
            c.gameObject.comps.Remove(c);
        }
        o.destroyed = true;
    }
    static void Kill(Component c)
    {
        if (c is MonoBehaviour b)
        {
            b.StopCoroutines();
            if (b.awoken) Lifecycle(b, "OnDestroy");
        }
    }

    /// <summary>Unity's Instantiate: copies the tree and its serialized (public) fields, references into the copied tree
    /// remapped; then wakes it.</summary>
    internal static GameObject Clone(GameObject src, Transform parent)
    {
        var map = new Dictionary<object, object>();
        GameObject copy;
        suspend++;
        try
        {
            copy = CopyTree(src, map);
            foreach (var pair in map) if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
            copy.name = src.name + "(Clone)";
            copy.transform.SetParent(parent, false);
        }
        finally { suspend--; }
        if (suspend == 0) ActiveChanged(copy, true);
        return copy;
    }
    static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
    {
        var g = new GameObject(src.name);
        g.SetActive(src.activeSelf);
        map[src] = g;
        map[src.transform] = g.transform;
        foreach (var c in src.comps) if (!(c is Transform)) map[c] = g.AddComponent(c.GetType());
        foreach (var ch in src.transform.children) CopyTree(ch.gameObject, map).transform.SetParent(g.transform, false);
        return g;
    }

    static void CopyFields(Component from, Component to, Dictionary<object, object> map)
    {
        // Only public instance fields are copied, while Unity's Instantiate also copies private
        // fields marked SerializeField.
        foreach (var f in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (!f.IsInitOnly && Copy(f.GetValue(from), f.FieldType, map, out var v)) f.SetValue(to, v);
    }
    static bool Copy(object v, Type type, Dictionary<object, object> map, out object result)
    {
        result = v;
        if (v == null || type.IsValueType || v is string) return true;
        if (v is Delegate || v is IDictionary) return false;
        if (v is Object o) { if (map.TryGetValue(o, out var m)) result = m; return true; }
        // Any other reference, such as an instance of a plain serializable class, stays shared
        // between source and clone, while Unity's Instantiate gives the clone its own copy.
        if (!(v is IList l)) return true;
        var elem = type.IsArray ? type.GetElementType() : type.GetGenericArguments().FirstOrDefault() ?? typeof(object);
        var items = l.Cast<object>().Select(x => Copy(x, elem, map, out var e) ? e : null).ToArray();
        if (type.IsArray) { var a = Array.CreateInstance(elem, items.Length); items.CopyTo(a, 0); result = a; return true; }
        var n = (IList)Activator.CreateInstance(v.GetType());
        foreach (var x in items) n.Add(x);
        result = n;
        return true;
    }
}

public static class Time
{
    public static float deltaTime { get; private set; }
    public static float time { get; private set; }
    public static int frameCount { get; private set; }
    /// <summary>
    /// Time moves only by the step that Engine.Frame is given, not by the wall clock as Unity's
    /// Time.time does.
    /// </summary>
    internal static void Advance(float dt) { deltaTime = dt; time += dt; frameCount++; }
}

public static class Debug
{
    /// <summary>Every logged line (tests may listen); lines also go to standard output.</summary>
    public static event Action<string> logged;
    static readonly object gate = new object();
    static void Write(string line)
    {
        lock (gate) Console.Out.WriteLine(line);
        logged?.Invoke(line);
    }
    public static void Log(object message) { Write(message?.ToString() ?? "Null"); }
    public static void LogWarning(object message) { Write("[warning] " + message); }
    public static void LogError(object message) { Write("[error] " + message); }
    internal static void LogException(Exception e) { Write("[exception] " + e); }
}
