// Stand-in for the iTween animation library: MoveTo (to a world position) and ScaleTo (with an iTween.Hash of scale,
// time and delay) move the object's transform to the target over time on the engine's frames.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    bool _scale;
    Vector3 _start, _end;
    float _time, _delay, _t;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) { Launch(target, false, position, time, 0f); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, true, (Vector3)args["scale"], (float)args["time"], (float)args["delay"]); }

    static void Launch(GameObject target, bool scale, Vector3 end, float time, float delay)
    {
        iTween tw = target.AddComponent<iTween>();
        tw._scale = scale;
        tw._end = end;
        tw._time = time;
        tw._delay = delay;
        tw._start = tw.Current;
    }

    Vector3 Current
    {
        get { return _scale ? transform.localScale : transform.position; }
        set { if (_scale) transform.localScale = value; else transform.position = value; }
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
