/*
 * Masked panel that shows the localized treasure rule text and a close button that sends the hide
 * notification. The text is filled once, during _Init, and the close listener is removed in
 * _Dispose.
 */
using Basic;
using Basic.Managers;
using PureMVC.Patterns;
using UnityEngine;

/**
 * 宝藏规则界面
 */
public class TreasureRulePanel : Panel
{
    private UIButton _btnClose;
    private UILabel _txtRule;
    protected override void _PreStart()
    {
        hasMask = true;
    }

    protected override void _Init()
    {
        _InitReference();
        _InitListener();
        _UpdateRule();
    }

    private void _InitReference()
    {
        // The close button is found by child name, while the labels are searched with inactive
        // ones included.
        _btnClose = UIUtil.GetChildByName<UIButton>(gameObject, "btnClose");
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);
        _txtRule = UIUtil.GetComponentByName<UILabel>(labels, "txtRule");
    }

    private void _InitListener()
    {
        Pool.GetComponent<UIEventListener>(_btnClose).onClick+=new UIEventListener.VoidDelegate(_OnClickBtnClose);
    }

    private void _OnClickBtnClose(GameObject go)
    {
        Facade.Instance.SendNotification("HIDE_TREASURERULEPANEL");
    }

    private void _UpdateRule()
    {
        // Runs only from _Init, so the text is set once per panel initialisation.
        _txtRule.text = OTManager.Get("mine_rule");
    }

	protected override void _Dispose()
    {
	    Pool.GetComponent<UIEventListener>(_btnClose).onClick-=new UIEventListener.VoidDelegate(_OnClickBtnClose);
    }
}
