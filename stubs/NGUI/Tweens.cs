// Stand-in for NGUI's TweenPosition and UICenterOnChild: the tween moves its transform between from and to over
// duration on the engine's frames; centring on a child records it at once and reports the move finished.
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
    public Vector3 from, to;
    public float duration = 1f;
    float _factor;
    int _dir;

    public void PlayForward() { _dir = 1; }
    public void PlayReverse() { _dir = -1; }

    void Update()
    {
        if (_dir == 0) return;
        _factor = Mathf.Clamp01(_factor + _dir * Time.deltaTime / Mathf.Max(duration, 0.0001f));
        transform.localPosition = Vector3.Lerp(from, to, _factor);
        if (_factor == 0f || _factor == 1f) _dir = 0;
    }
}

public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnFinished();
    public OnFinished onMoveFinished;
    public GameObject centeredObject { get; private set; }

    public void CenterOn(Transform target)
    {
        centeredObject = target != null ? target.gameObject : null;
        if (onMoveFinished != null) onMoveFinished();
    }
}
