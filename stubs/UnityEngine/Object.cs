// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour, coroutines,
// ScriptableObject, ParticleSystem, TextAsset): a plain object tree with Unity's lifecycle, run by Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

/// <summary>
/// Casts the original to GameObject, so a Component original reaches Engine.Clone as null; Unity's
/// Instantiate also accepts a Component, copies its whole GameObject and returns the copy's
/// matching component.
/// </summary>
public class Object
{
    internal bool destroyed;
    public virtual string name { get; set; }
    public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
    public override int GetHashCode() { return base.GetHashCode(); }
    public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
    public static bool operator ==(Object a, Object b)
    {
        if (a is null || b is null) return ReferenceEquals(a, b) || (a ?? b).destroyed;
        return ReferenceEquals(a, b);
    }
    public static bool operator !=(Object a, Object b) { return !(a == b); }

    public static T Instantiate<T>(T original, Transform parent = null) where T : Object { return (T)(Object)Engine.Clone(original as GameObject, parent); }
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

    public GameObject(string name)
    {
        this.name = name;
        asset = Engine.assetMode > 0;
        transform = new Transform { gameObject = this };
        comps.Add(transform);
        if (!asset) Engine.objects.Add(this);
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

    internal IEnumerable<GameObject> Tree(bool includeInactive)
    {
        if (!includeInactive && !activeInHierarchy) yield break;
        yield return this;
        foreach (var ch in transform.children.ToArray())
            foreach (var g in ch.gameObject.Tree(includeInactive)) yield return g;
    }
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return Tree(includeInactive).SelectMany(g => g.GetComponents<T>()).ToArray(); }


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
    public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
    public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
}

public class MonoBehaviour : Component
{
    internal bool awoken, live, started;

    /// <summary>
    /// Returns nothing, unlike Unity's StartCoroutine, which returns a Coroutine handle.
    /// </summary>
    public void StartCoroutine(IEnumerator routine)
    {
        var c = new Coroutine { owner = this, routine = routine };
        Engine.coroutines.Add(c);
        c.Step();
    }
    internal void StopCoroutines() { foreach (var c in Engine.coroutines) if (c.owner == this) c.done = true; }
}

public sealed class WaitForSeconds
{
    internal float seconds;
    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

/// <summary>A running coroutine: yield null (next frame) or WaitForSeconds.</summary>
sealed class Coroutine
{
    internal MonoBehaviour owner;
    internal IEnumerator routine;
    internal float waitUntil;
    internal bool done;
    internal int frame = -1;

    internal void Step()
    {
        frame = Time.frameCount;
        if (done || !owner || Time.time < waitUntil) return;
        try { done = !routine.MoveNext(); }
        catch (Exception e) { Debug.LogException(e); done = true; return; }
        if (routine.Current is WaitForSeconds w) waitUntil = Time.time + w.seconds;
    }
}

/// <summary>Alive for `duration` seconds after it is made (or while `loop`, or while one of its children is).</summary>
public class ParticleSystem : Component
{
    public bool loop;
    public float duration = 1f;
    float start = Time.time;
    public bool IsAlive(bool withChildren)
    {
        // Life is judged only by the time since the component was made, its duration and loop,
        // with no particles counted, unlike Unity, where IsAlive reports whether any particles
        // still exist or are being emitted.
        if (loop || Time.time - start < duration) return true;
        return withChildren && GetComponentsInChildren<ParticleSystem>().Any(p => p != this && p.IsAlive(false));
    }
}
