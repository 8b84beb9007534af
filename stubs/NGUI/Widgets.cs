// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite, UIButton, UIToggle, UIInput, UIProgressBar, UISlider,
// UIPanel, EventDelegate): plain components holding what the game sets and reads; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();
    Callback _callback;
    public EventDelegate(Callback callback) { _callback = callback; }
    public void Execute() { if (_callback != null) _callback(); }
    public static void Add(List<EventDelegate> list, Callback callback) { list.Add(new EventDelegate(callback)); }
    public static void Execute(List<EventDelegate> list)
    {
        foreach (var d in list.ToArray()) d.Execute();
    }
}

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int depth, width = 100, height = 100;
    public float alpha { get { return color.a; } set { color.a = Mathf.Clamp01(value); } }
}

public class UIPanel : MonoBehaviour
{
    public int depth;
    public float alpha = 1f;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName;
    float _fill = 1f;
    public float fillAmount { get { return _fill; } set { _fill = Mathf.Clamp01(value); } }
}

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
    string _normal;
    // Like NGUI, setting the normal sprite also shows it on this object's sprite.
    public string normalSprite
    {
        get { return _normal; }
        set
        {
            _normal = value;
            UISprite sp = GetComponent<UISprite>();
            if (sp != null) sp.spriteName = value;
        }
    }
}

public class UIToggle : MonoBehaviour
{
    public static UIToggle current;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public bool startsActive;
    bool _value, _set;
    public bool value
    {
        get { return _set ? _value : startsActive; }
        set
        {
            bool changed = value != this.value;
            _value = value; _set = true;
            if (!changed) return;
            UIToggle prev = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = prev;
        }
    }
    void OnClick() { if (enabled) value = !value; }
}

public class UIInput : MonoBehaviour
{
    public UILabel label;
    string _value = "";
    public string value
    {
        get { return _value; }
        set { _value = value ?? ""; if (label != null) label.text = _value; }
    }
}

public class UIProgressBar : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    float _value = 1f;
    public float value
    {
        get { return _value; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == _value) return;
            _value = v;
            EventDelegate.Execute(onChange);
        }
    }
}

public class UISlider : UIProgressBar { }
