/*
 * Masked popup that lists defence battle records in _phalax. UpdateTreasureRecordPanel fills the
 * list from a record set, and GetDefRecordReward marks the matching records as collected. The
 * close button sends the hide notification.
 */
using Basic;
using Basic.Managers;
using NetProtocol;
using PureMVC.Patterns;
using UnityEngine;

/**
 * 宝藏战斗纪录界面
 */
public class TreasureRecordPanel : Panel
{
    private UIButton _btnClose;

    private DefRecordData _defRecordData;

    private AsynPhalanx _phalax;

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
        UIButton[] btns = GetComponentsInChildren<UIButton>(true);
        _btnClose = UIUtil.GetComponentByName<UIButton>(btns, "btnClose");
        // Transform.FindChild returns null when a child is missing, so both Draggable and
        // Container must exist or this line throws.
        _phalax = gameObject.transform.FindChild("Draggable").FindChild("Container").GetComponent<AsynPhalanx>();
    }

    private void _InitListener()
    {
        Pool.GetComponent<UIEventListener>(_btnClose).onClick+=new UIEventListener.VoidDelegate(_OnClickBtnClose);
    }

    private void _OnClickBtnClose(GameObject go)
    {
        Facade.Instance.SendNotification("HIDE_TREASURERECORDPANEL");
    }

    protected override void _Dispose()
    {
        Pool.GetComponent<UIEventListener>(_btnClose).onClick-=new UIEventListener.VoidDelegate(_OnClickBtnClose);
    }

    public void UpdateTreasureRecordPanel(DefRecordData recordData)
    {
        _defRecordData = recordData;
        // Null data leaves the previously built list unchanged.
        if (_defRecordData != null)
        {
            _phalax.Build<DefRecordItem, NetProtocol.RecordItem>(_defRecordData.recordDatalist.Length, 1, _defRecordData.recordDatalist);
        }
    }

    public void GetDefRecordReward(long recordId)
    {
        // Every item whose record id matches is updated, not only the first.
        for (int i = 0; i < _phalax.items.Count; i++)
        {
            DefRecordItem defRecordItem = _phalax.items[i].GetComponent<DefRecordItem>();
            if (defRecordItem.data.id == recordId)
            {
                // hasGet is set to 2 before the record is assigned back to the item's data.
                defRecordItem.data.hasGet = 2;
                defRecordItem.data = defRecordItem.data;
            }
        }
    }
}
