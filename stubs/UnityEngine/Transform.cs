// Stand-in for UnityEngine.Transform: the parent/child tree with local position and scale (no rotation).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component, IEnumerable
{
    internal List<Transform> children = new List<Transform>();
    Transform _parent;
    public Vector3 localPosition;
    public Vector3 localScale = Vector3.one;

    public Transform parent { get { return _parent; } set { SetParent(value, true); } }
    public int childCount { get { return children.Count; } }
    public Transform GetChild(int i) { return children[i]; }
    public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

    public void SetParent(Transform p, bool worldPositionStays = true)
    {
        if (p == _parent) return;
        Vector3 world = position;
        bool was = gameObject.activeInHierarchy;
        _parent?.children.Remove(this);
        _parent = p;
        p?.children.Add(this);
        // Only the position is kept; Unity's worldPositionStays also keeps world rotation and
        // scale.
        if (worldPositionStays) position = world;
        if (was != gameObject.activeInHierarchy) Engine.ActiveChanged(gameObject, !was);
    }
    public void SetSiblingIndex(int i)
    {
        // A root is left unmoved here; Unity orders roots among the scene's root objects.
        if (_parent == null) return;
        _parent.children.Remove(this);
        _parent.children.Insert(Mathf.Clamp(i, 0, _parent.children.Count), this);
    }

    public Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }
    public Vector3 position
    {
        get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
        set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
    }
    public Vector3 TransformPoint(Vector3 p) { return position + Vector3.Scale(lossyScale, p); }
    public Vector3 InverseTransformPoint(Vector3 p)
    {
        Vector3 s = lossyScale, d = p - position;
        return new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
    }

    /// <summary>A descendant by a path of names ("a/b"), active or not.</summary>
    public Transform Find(string path)
    {
        Transform t = this;
        foreach (var part in path.Split('/'))
        {
            Transform next = null;
            foreach (var c in t.children) if (c.name == part) { next = c; break; }
            if ((t = next) == null) return null;
        }
        return t;
    }
    public Transform FindChild(string path) { return Find(path); }
}
