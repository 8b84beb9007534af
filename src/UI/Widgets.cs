/*
 * Small UI helpers. They cover smoothing an NGUI progress bar frame by frame, a base whose Recycle
 * destroys its object, a floating hint that allows one on screen at a time, an alert panel built
 * on Panel's popup and mask hooks, and an iTween wrapper for local scaling.
 */
using System;
using UnityEngine;

namespace Dxx.Util
{
    /// <summary>列表中重复使用的行的基类.</summary>
    public class Repeater : MonoBehaviour
    {
    }

    /// <summary>让同对象上的进度条 (UIProgressBar/UISlider) 在 time 秒内平滑到目标值.</summary>
    public class SmoothSlider : MonoBehaviour
    {
        UIProgressBar _bar;
        float _from, _to, _time, _t;
        bool _running;

        public void Do(float to, float time, Action onFinish, bool smooth, bool loop, bool realTime)
        {
            // GetComponent<UIProgressBar> also finds a UISlider, since it derives from
            // UIProgressBar.
            _bar = GetComponent<UIProgressBar>();
            // Starts from the bar's current value, so a call made mid-run continues from where the
            // bar stands.
            _from = _bar.value;
            _to = to;
            _time = time;
            _t = 0f;
            _running = true;
        }

        void Update()
        {
            if (!_running) return;
            _t += Time.deltaTime;
            // For example, from 0.2 to 1 over 0.5 s: after 0.25 s the fraction is 0.5 and the bar
            // shows 0.6. Clamping holds the value at the target once time has passed.
            _bar.value = Mathf.Lerp(_from, _to, Mathf.Clamp01(_t / _time));
            // The run stops on the frame that reaches time, and that frame has already written the
            // end value.
            _running = _t < _time;
        }
    }
}

/// <summary>可回收对象的基类: Recycle 把对象收回 (这里即销毁).</summary>
public class Recycler : MonoBehaviour
{
    public virtual void Recycle()
    {
        // Skipped when the object is already destroyed, through Unity's overloaded bool.
        if (gameObject) Destroy(gameObject);
    }
}

/// <summary>飘字提示: 在 UI 根下显示一条文字 (view UI/Hint), duration 秒后消失; 同时记日志 "[hint] 文字".</summary>
public class Hint : MonoBehaviour
{
    public static float duration = 2f;
    static GameObject _current;
    public UILabel txtHint;

    public static void Show(string text)
    {
        Debug.Log("[hint] " + text);
        // A new hint removes the one still showing at once, so at most one is up.
        if (_current) Destroy(_current);
        _current = Pool.GetUI("Hint");
        _current.GetComponent<Hint>().txtHint.text = text;
        // The delayed Destroy removes the whole hint object after duration seconds, after which
        // _current tests false.
        Destroy(_current, duration);
    }
}

/// <summary>通用提示框 (view UI/GUI_Alert): content 为正文, 确定按钮关闭.</summary>
public class Alert : Panel
{
    public UILabel txtContent;
    public UIButton btnOk;

    public string content
    {
        get { return txtContent.text; }
        set { txtContent.text = value; Debug.Log("[alert] " + value); }
    }

    protected override void _PreStart()
    {
        // Panel.Awake reads these right after this hook, before it builds the mask and lifts the
        // depth above open panels.
        isPopup = true;
        hasMask = true;
    }

    protected override void _Init()
    {
        // _Dispose fetches the same listener component, so the handler is removed from the
        // delegate it was added to.
        Pool.GetComponent<UIEventListener>(btnOk).onClick += _OnClickBtnOk;
    }

    void _OnClickBtnOk(GameObject go)
    {
        ToClosePanel();
    }

    protected override void _Dispose()
    {
        Pool.GetComponent<UIEventListener>(btnOk).onClick -= _OnClickBtnOk;
    }
}

public static class iTweenExtensions
{
    public static void ScaleTo(GameObject go, Vector3 scale, float time, float delay)
    {
        // "islocal" makes iTween tween the local scale.
        iTween.ScaleTo(go, iTween.Hash("scale", scale, "time", time, "delay", delay, "islocal", true));
    }
}
