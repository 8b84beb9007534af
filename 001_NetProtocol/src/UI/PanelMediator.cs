using System;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// 把 SHOW_X / HIDE_X 通知对应到打开 / 关闭界面 Resources/UI/&lt;view&gt;.txt. 用法 (注册前 Add 完):
///   Facade.Instance.RegisterMediator(new PanelMediator("TreasureMediator")
///       .Add&lt;TreasureTypePanel&gt;("TreasureTypePanel", "SHOW_TREASURETYPEPANEL", "HIDE_TREASURTYPEPANEL", (p, body) =&gt; p.UpdateTypePanel((int)body)));
/// SHOW 时界面已开则复用, 然后把通知体交给 onShow; HIDE 关闭 (Panel 用 ToClosePanel, 其它销毁). Get&lt;T&gt;(view) 取当前实例.
/// </summary>
public class PanelMediator : Mediator
{
    class Entry
    {
        public string view;
        public Type type;
        public Action<Component, object> onShow;
    }

    readonly Dictionary<string, Entry> _show = new Dictionary<string, Entry>();
    readonly Dictionary<string, Entry> _hide = new Dictionary<string, Entry>();
    readonly Dictionary<string, GameObject> _open = new Dictionary<string, GameObject>();

    public PanelMediator(string name) : base(name) { }

    public PanelMediator Add<T>(string view, string show, string hide, Action<T, object> onShow = null) where T : Component
    {
        Entry e = new Entry { view = view, type = typeof(T) };
        if (onShow != null) e.onShow = (c, body) => onShow((T)c, body);
        if (show != null) _show[show] = e;
        if (hide != null) _hide[hide] = e;
        return this;
    }

    public override IList<string> ListNotificationInterests()
    {
        List<string> names = new List<string>(_show.Keys);
        names.AddRange(_hide.Keys);
        return names;
    }

    public override void HandleNotification(INotification n)
    {
        if (_show.TryGetValue(n.Name, out Entry e))
        {
            GameObject go = Open(e.view);
            if (go != null && e.onShow != null) e.onShow(go.GetComponent(e.type), n.Body);
        }
        else if (_hide.TryGetValue(n.Name, out e)) Close(e.view);
    }

    public T Get<T>(string view) where T : Component
    {
        return _open.TryGetValue(view, out GameObject go) && IsOpen(go) ? go.GetComponent<T>() : null;
    }

    public GameObject Open(string view)
    {
        if (_open.TryGetValue(view, out GameObject go) && IsOpen(go)) return go;
        go = Pool.GetUI(view);
        _open[view] = go;
        return go;
    }

    public void Close(string view)
    {
        if (!_open.TryGetValue(view, out GameObject go)) return;
        _open.Remove(view);
        if (!go) return;
        Panel p = go.GetComponent<Panel>();
        if (p != null) p.ToClosePanel();
        else UnityEngine.Object.Destroy(go);
    }

    static bool IsOpen(GameObject go)
    {
        if (!go) return false;
        Panel p = go.GetComponent<Panel>();
        return p == null || !p.isClosed;
    }
}
