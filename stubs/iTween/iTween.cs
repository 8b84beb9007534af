// Stand-in for the iTween animation library: MoveTo/ScaleTo (plain or with an iTween.Hash of position/scale, time,
// delay, islocal) move the object's transform to the target over time on the engine's frames.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    bool _scale, _local;
    Vector3 _start, _end;
    float _time, _delay, _t;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true); }

    static void Launch(GameObject target, Hashtable args, bool scale)
    {
        iTween tw = target.AddComponent<iTween>();
        tw._scale = scale;
        tw._local = args["islocal"] is bool b && b;
        tw._end = (Vector3)args[scale ? "scale" : "position"];
        tw._time = args["time"] != null ? System.Convert.ToSingle(args["time"]) : 1f;
        tw._delay = args["delay"] != null ? System.Convert.ToSingle(args["delay"]) : 0f;
        tw._start = tw.Current;
    }

    Vector3 Current
    {
        get { return _scale ? transform.localScale : _local ? transform.localPosition : transform.position; }
        set { if (_scale) transform.localScale = value; else if (_local) transform.localPosition = value; else transform.position = value; }
    }

    void Update()
    {
        if (_delay > 0f) { _delay -= Time.deltaTime; if (_delay <= 0f) _start = Current; return; }
        _t += Time.deltaTime;
        float f = _time > 0f ? Mathf.Clamp01(_t / _time) : 1f;
        Current = Vector3.Lerp(_start, _end, f);
        if (f >= 1f) Destroy(this);
    }
}
