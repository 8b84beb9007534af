// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour, coroutines,
// ScriptableObject, ParticleSystem, TextAsset): a plain object tree with Unity's lifecycle, run by Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }

public class Object
{
    internal bool destroyed;
    public virtual string name { get; set; }
    public override string ToString() { return name + " (" + GetType().Name + ")"; }
    public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
    public override int GetHashCode() { return base.GetHashCode(); }
    public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
    public static bool operator ==(Object a, Object b)
    {
        if (a is null || b is null) return ReferenceEquals(a, b) || (a ?? b).destroyed;
        return ReferenceEquals(a, b);
    }
    public static bool operator !=(Object a, Object b) { return !(a == b); }

    public static T Instantiate<T>(T original, Transform parent = null) where T : Object { return (T)Engine.Clone(original, parent); }
    public static void Destroy(Object obj, float t = 0f) { if (obj) Engine.pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
    public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
}

public class ScriptableObject : Object { }

public class TextAsset : Object { public string text; }

public sealed class GameObject : Object
{
    internal List<Component> comps = new List<Component>();
    internal bool asset;
    bool _active = true;
    public Transform transform { get; private set; }
    public GameObject gameObject { get { return this; } }

    public GameObject() : this("New Game Object") { }
    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        asset = Engine.assetMode > 0;
        transform = new Transform { gameObject = this };
        comps.Add(transform);
        if (!asset) Engine.objects.Add(this);
        foreach (var t in components) AddComponent(t);
    }

    public bool activeSelf { get { return _active; } }
    public bool activeInHierarchy { get { return !destroyed && _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
    public void SetActive(bool value)
    {
        if (_active == value || destroyed) return;
        bool was = activeInHierarchy;
        _active = value;
        if (was != activeInHierarchy) Engine.ActiveChanged(this, !was);
    }

    public Component AddComponent(Type t)
    {
        var c = (Component)Activator.CreateInstance(t);
        c.gameObject = this;
        comps.Add(c);
        if (!asset && Engine.suspend == 0 && activeInHierarchy) Engine.Wake(c);
        return c;
    }
    public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
    public Component GetComponent(Type t) { return comps.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed); }
    public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
    public T[] GetComponents<T>() { return comps.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
    public Component[] GetComponents(Type t) { return comps.Where(c => t.IsInstanceOfType(c) && !c.destroyed).ToArray(); }

    internal IEnumerable<GameObject> Tree(bool includeInactive)
    {
        if (!includeInactive && !activeInHierarchy) yield break;
        yield return this;
        foreach (var ch in transform.children.ToArray())
            foreach (var g in ch.gameObject.Tree(includeInactive)) yield return g;
    }
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return Tree(includeInactive).SelectMany(g => g.GetComponents<T>()).ToArray(); }
    public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }


    /// <summary>An active object by name, or by path from a root ("a/b").</summary>
    public static GameObject Find(string path)
    {
        var parts = path.TrimStart('/').Split(new[] { '/' }, 2);
        foreach (var g in Engine.objects.ToArray())
        {
            if (g.name != parts[0] || !g.activeInHierarchy) continue;
            if (parts.Length == 1) return g;
            var t = g.transform.parent == null ? g.transform.Find(parts[1]) : null;
            if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
        }
        return null;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform { get { return gameObject.transform; } }
    public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
    public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
    public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    public Component GetComponent(Type t) { return gameObject.GetComponent(t); }
    public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
    public Component[] GetComponents(Type t) { return gameObject.GetComponents(t); }
    public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
}

public class Behaviour : Component
{
    bool _enabled = true;
    public bool enabled
    {
        get { return _enabled; }
        set
        {
            if (_enabled == value) return;
            _enabled = value;
            if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy) Engine.SetLive(mb, value);
        }
    }
}

public class MonoBehaviour : Behaviour
{
    internal bool awoken, live, started;

    public Coroutine StartCoroutine(IEnumerator routine)
    {
        var c = new Coroutine { owner = this };
        c.stack.Push(routine);
        Engine.coroutines.Add(c);
        c.Step();
        return c;
    }
    public void StopCoroutine(Coroutine c) { if (c != null) c.done = true; }
    public void StopCoroutine(IEnumerator routine) { Stop(c => c.stack.Contains(routine)); }
    public void StopAllCoroutines() { Stop(c => true); }
    internal void Stop(Func<Coroutine, bool> which) { foreach (var c in Engine.coroutines) if (c.owner == this && which(c)) c.done = true; }

    public void Invoke(string method, float time) { Engine.invokes.Add(Tuple.Create(this, method, Time.time + time)); }
    public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.Item1 == this); }
    public void CancelInvoke(string method) { Engine.invokes.RemoveAll(i => i.Item1 == this && i.Item2 == method); }
}

public class YieldInstruction { }
public sealed class WaitForSeconds : YieldInstruction
{
    internal float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

/// <summary>A running coroutine: yield null (next frame), WaitForSeconds, a nested IEnumerator or Coroutine (wait for it).</summary>
public sealed class Coroutine : YieldInstruction
{
    internal MonoBehaviour owner;
    internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
    internal float waitUntil;
    internal Coroutine waitFor;
    internal bool done;
    internal int frame = -1;

    internal void Step()
    {
        frame = Time.frameCount;
        while (!done)
        {
            if (!owner || (waitFor != null && !waitFor.done) || Time.time < waitUntil) return;
            waitFor = null;
            var top = stack.Peek();
            bool moved;
            try { moved = top.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); done = true; return; }
            if (!moved) { stack.Pop(); done = stack.Count == 0; continue; }
            var y = top.Current;
            if (y is IEnumerator e2) { stack.Push(e2); continue; }
            if (y is Coroutine c) { waitFor = c; continue; }
            if (y is WaitForSeconds w) waitUntil = Time.time + w.seconds;
            return;
        }
    }
}

/// <summary>Alive for `duration` seconds after it is made or played (or while `loop`), until stopped.</summary>
public class ParticleSystem : Component
{
    public bool loop;
    public float duration = 1f;
    float start = Time.time;
    bool stopped;
    public void Play() { start = Time.time; stopped = false; }
    public void Stop() { stopped = true; }
    public bool IsAlive(bool withChildren = true)
    {
        if (!stopped && (loop || Time.time - start < duration)) return true;
        return withChildren && GetComponentsInChildren<ParticleSystem>().Any(p => p != this && p.IsAlive(false));
    }
}
