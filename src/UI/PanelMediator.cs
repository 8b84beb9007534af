/*
 * Ties one view to the show and hide names given at construction. _open holds the single live
 * instance, so the two notifications toggle that instance.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// 把 SHOW / HIDE 通知对应到打开 / 关闭一个界面 Resources/UI/&lt;view&gt;.txt; SHOW 时界面已开则不再开.
/// </summary>
public class PanelMediator : Mediator
{
    readonly string _view, _show, _hide;
    GameObject _open;

    public PanelMediator(string name, string view, string show, string hide) : base(name)
    {
        _view = view;
        _show = show;
        _hide = hide;
    }

    public override IList<string> ListNotificationInterests() { return new List<string> { _show, _hide }; }

    public override void HandleNotification(INotification n)
    {
        if (n.Name == _show)
        {
            if (!_open) _open = Pool.GetUI(_view);
        }
        else if (_open)
        {
            // Any listed name other than show counts as hide. Unity's overloaded test on _open
            // also treats an instance destroyed elsewhere as closed.
            Object.Destroy(_open);
            _open = null;
        }
    }
}
