/*
 * One row in the guild member invite list, filled through its data setter. Its toggle starts
 * checked when the member's id is already in TreasureManager's inviteMemberList. A click
 * dispatches SELECT_OR_NOT with the toggle value so the panel can keep its count.
 * SELECT_MEMBER_OPERATE events set every row's toggle at once.
 */
using UnityEngine;
using NetProtocol;
using Basic.Managers;

public class InviteMemberItem : MonoBehaviour , IAsynPhalanxItem<Get_guild_memberDown>
{
	UILabel _txtLevel;
	UILabel _txtName;
	UISprite _imgPlayerIco;
	UIToggle _toggle;
	Get_guild_memberDown _data;
	public Get_guild_memberDown data
	{
		// Setting data redraws the row at once, so Awake must already have resolved the widget
		// references.
		set {
			_data = value;
			UpdateMember();
		}
		get{ return _data;}
	}

	public bool IsSelect()
	{
		return _toggle.value;
	}

	void Awake()
	{
		_InitReference();
		// Registered in Awake and removed in OnDestroy, so the row listens for its whole lifetime.
		EventManager.instance.AddEventListener(TreasureManager.Instance,TreasureManager.SELECT_MEMBER_OPERATE,memberOperate);	
	}

	void OnDestroy()
	{
		EventManager.instance.RemoveEventListener(TreasureManager.Instance,TreasureManager.SELECT_MEMBER_OPERATE,memberOperate);
	}

	void memberOperate(params object[] args)
	{
		// args[0] must be a bool. Setting the value here does not go through the click handler, so
		// no SELECT_OR_NOT is sent.
		_toggle.value = (bool)args[0];
	}

	void _InitReference()
	{
		_txtLevel = UIUtil.GetChildByName<UILabel>(gameObject,"txtLevel");
		_txtName = UIUtil.GetChildByName<UILabel>(gameObject,"txtName");
		_imgPlayerIco = UIUtil.GetChildByName<UISprite>(gameObject,"imgPlayerIco");
		_toggle = UIUtil.GetChildByName<UIToggle>(gameObject,"btnToggle");
		Pool.GetComponent<UIEventListener>(_toggle).onClick += _OnClickToggle;
	}

	void _OnClickToggle(GameObject go) {
		EventManager.instance.DispatchEvent(TreasureManager.Instance,TreasureManager.SELECT_OR_NOT,_toggle.value);
	}

	void UpdateMember()
	{
		_txtLevel.text = _data.player_lv.ToString();
		_txtName.text = _data.player_name;
		_imgPlayerIco.spriteName = _data.player_icon.ToString();
		_toggle.value = TreasureManager.Instance.inviteMemberList.Contains(_data.player_id);
	}
}
