/*
 * Masked popup offering two treasure kinds. The gold and experience buttons each send
 * SHOW_TREASURETYPEPANEL with the matching MineType as an int body, and the close button sends the
 * hide notification.
 */
using Basic;
using PureMVC.Patterns;
using UnityEngine;

/**
 * 金币宝箱选择界面
 */
public class TreasureSelectPanel : Panel
{
    private UIButton _btnClose,_btnGoldMine,_btnExpMine;

    protected override void _PreStart()
    {
        isPopup = true;
        hasMask = true;
    }
    protected override void _Init()
    {
        _InitReference();
        _InitListener();
    }

    private void _InitReference()
    {
        _btnClose = UIUtil.GetChildByName<UIButton>(gameObject, "btnClose");
        _btnGoldMine = UIUtil.GetChildByName<UIButton>(gameObject, "btnGoldMine");
        _btnExpMine = UIUtil.GetChildByName<UIButton>(gameObject, "btnExpMine");
    }

    private void _InitListener()
    {
        // Plain assignment replaces any handler already set on each listener instead of adding to
        // it; _Dispose removes the same handlers with -=.
        Pool.GetComponent<UIEventListener>(_btnClose).onClick=_OnClickBtnClose;
        Pool.GetComponent<UIEventListener>(_btnGoldMine).onClick=_OnClickBtnGoldMine;
        Pool.GetComponent<UIEventListener>(_btnExpMine).onClick=_OnClickBtnExpMine;
    }

    private void _OnClickBtnExpMine(GameObject go)
    {
        // Cast to int so the notification body carries a plain number rather than the enum.
        int type = (int)TreasureItem.MineType.EXP;//2=经验宝藏
        Facade.Instance.SendNotification("SHOW_TREASURETYPEPANEL",type);
    }

    private void _OnClickBtnGoldMine(GameObject go)
    {
        int type = (int)TreasureItem.MineType.Gold;//1=金币宝藏
        Facade.Instance.SendNotification("SHOW_TREASURETYPEPANEL", type);
    }

    private void _OnClickBtnClose(GameObject go)
    {
        Facade.Instance.SendNotification("HIDE_TREASURESELECTPANEL");
    }

	protected override void _Dispose()
    {
        Pool.GetComponent<UIEventListener>(_btnClose).onClick-=_OnClickBtnClose;
        Pool.GetComponent<UIEventListener>(_btnGoldMine).onClick-=_OnClickBtnGoldMine;
        Pool.GetComponent<UIEventListener>(_btnExpMine).onClick-=_OnClickBtnExpMine;
    }
}
