/*
 * Fills one defence record row from a RecordItem each time data is set. Awake finds the child
 * widgets by name and wires the claim button, so data has to be set after Awake. A claim click
 * sends SHOW_TREASUREDEFREWARD with the record id, which TreasureMediator hands to
 * TreasureDefRewardAlert.
 */
using System;
using NetProtocol;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// 防守记录的一行: attacker, time, result, resources lost; a claimable record (hasGet 1) shows the claim button, which
/// opens TreasureDefRewardAlert with its id; a claimed one (hasGet 2) shows so.
/// </summary>
public class DefRecordItem : MonoBehaviour, IAsynPhalanxItem<RecordItem>
{
    UILabel _txtName, _txtTime, _txtResult, _txtMainNum, _txtSubNum, _txtGot;
    UISprite _imgMainIcon;
    UIButton _btnGet;
    RecordItem _data;

    public RecordItem data
    {
        get { return _data; }
        // Setting the record redraws the row at once.
        set { _data = value; _UpdateRow(); }
    }

    void Awake()
    {
        _txtName = UIUtil.GetChildByName<UILabel>(gameObject, "txtName");
        _txtTime = UIUtil.GetChildByName<UILabel>(gameObject, "txtTime");
        _txtResult = UIUtil.GetChildByName<UILabel>(gameObject, "txtResult");
        _txtMainNum = UIUtil.GetChildByName<UILabel>(gameObject, "txtMainNum");
        _txtSubNum = UIUtil.GetChildByName<UILabel>(gameObject, "txtSubNum");
        _txtGot = UIUtil.GetChildByName<UILabel>(gameObject, "txtGot");
        _imgMainIcon = UIUtil.GetChildByName<UISprite>(gameObject, "imgMainIcon");
        _btnGet = UIUtil.GetChildByName<UIButton>(gameObject, "btnGet");
        Pool.GetComponent<UIEventListener>(_btnGet).onClick = _OnClickBtnGet;
    }

    void _UpdateRow()
    {
        _txtName.text = _data.playerName;
        // fightTime is unix seconds, shown in the device's local time zone.
        _txtTime.text = DateTimeOffset.FromUnixTimeSeconds(_data.fightTime).ToLocalTime().ToString("yyyy-MM-dd HH:mm");
        // Only win == 1 shows the win text, and any other value shows the loss text.
        _txtResult.text = Basic.Managers.OTManager.Get(_data.win == 1 ? "gui_treasure_defWin" : "gui_treasure_defLose");
        _txtMainNum.text = _data.mainResNum.ToString();
        _txtSubNum.text = _data.subResNum.ToString();
        MineTplItem tpl = TPLManager.instance.GetMineById(_data.mineCfgId);
        // The gold icon needs the template to exist with the gold type. A missing template falls
        // back to the experience icon.
        _imgMainIcon.spriteName = tpl != null && tpl.type == (int)TreasureItem.MineType.Gold ? "New_JL_jingbi" : "New_JL_jingyan";
        // hasGet 1 shows the button and 2 shows the claimed label. Any other value shows neither.
        _btnGet.gameObject.SetActive(_data.hasGet == 1);
        _txtGot.gameObject.SetActive(_data.hasGet == 2);
    }

    void _OnClickBtnGet(GameObject go)
    {
        Facade.Instance.SendNotification("SHOW_TREASUREDEFREWARD", _data.id);
    }
}
