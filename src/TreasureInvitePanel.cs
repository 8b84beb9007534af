/*
 * Lets the player pick which guild members to invite. When GUILD_UPDATE_MEMBERS arrives it turns
 * MemberData rows into Get_guild_memberDown records and preselects everyone if inviteMemberList is
 * empty. It then builds InviteMemberItem rows in the AsynPhalanx. _selectNumber is a running
 * count, moved by SELECT_OR_NOT from the rows and set directly by All and Clear, which also
 * broadcast SELECT_MEMBER_OPERATE to set every row. Confirm writes each row's toggle state into
 * inviteMemberList, dispatches CONFIRM_SELECT for the invite alert, and hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using NetProtocol;
using Basic.Managers;
using PureMVC.Patterns;

public class TreasureInvitePanel : Panel 
{
	UILabel _txtInviteNum;
	UIButton _btnAll;
	UIButton _btnClear;
	UIButton _btnComfirm;
	UIButton _btnClose;
	AsynPhalanx _phalax;
	/// <summary>
	/// This count is not recounted from the toggles. With 5 members loaded and all selected it is
	/// 5; unticking one gives 4, and Clear gives 0.
	/// </summary>
	int _selectNumber = 0;
	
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

	void _InitReference()
	{
		_txtInviteNum = UIUtil.GetChildByName<UILabel>(gameObject,"txtInviteNum");
		_btnAll = UIUtil.GetChildByName<UIButton>(gameObject,"btnAll");
		_btnClear = UIUtil.GetChildByName<UIButton>(gameObject,"btnClear");
		_btnComfirm = UIUtil.GetChildByName<UIButton>(gameObject,"btnComfirm");
		_btnClose = UIUtil.GetChildByName<UIButton>(gameObject,"btnClose");
		// The path DragPanel/Container must exist, or the lookup fails with a null reference.
		_phalax = gameObject.transform.FindChild("DragPanel").FindChild("Container").GetComponent<AsynPhalanx>();
	}

	void _InitListener()
	{
		Pool.GetComponent<UIEventListener>(_btnAll).onClick += _OnClickBtnAll;
		Pool.GetComponent<UIEventListener>(_btnClear).onClick += _OnClickBtnClear;
		Pool.GetComponent<UIEventListener>(_btnComfirm).onClick += _OnClickBtnComfirm;
		Pool.GetComponent<UIEventListener>(_btnClose).onClick += _OnClickBtnClose;
		EventManager.instance.AddEventListener(GuildManager.instance,"GUILD_UPDATE_MEMBERS",OnUpdateMember);
		EventManager.instance.AddEventListener(TreasureManager.Instance,TreasureManager.SELECT_OR_NOT,SelectOrNotMember);
	}

	void SelectOrNotMember(params object[] args)
	{
		bool isSelect = (bool)args[0];
		if (isSelect)
		{	
			_selectNumber ++;
		}
		else
		{
			_selectNumber --;
		}
		_txtInviteNum.text = _selectNumber.ToString();
	}

	void OnUpdateMember(params object[] args)
	{
		List<Get_guild_memberDown> memberList = new List<Get_guild_memberDown>();
		// Taken once before the loop, so ids added inside the loop do not change the decision
		// partway through.
		bool isBlank = TreasureManager.Instance.inviteMemberList.Count <= 0;
		if (GuildManager.instance.MemberData != null && GuildManager.instance.MemberData.Count > 0)
		{
			foreach (var data in GuildManager.instance.MemberData)
			{
				// Each MemberData row is read by position from 0 to 8. The stored types must match
				// these casts or the cast throws.
				memberList.Add(new Get_guild_memberDown
				               {
					office = (byte)data[0],
					player_id = (long)data[1],
					player_name = (string)data[2],
					player_lv = (int)data[3],
					player_power = (int)data[4],
					player_icon = (int)data[5],
					player_vip = (int)data[6],
					player_frame = (int)data[7],
					guild_active = (int)data[8]
				               });
				if (isBlank)
				{
					TreasureManager.Instance.inviteMemberList.Add((long)data[1]);
				}
			}
		}
		// The count is reset from the shared list, which after preselection holds every member id.
		_selectNumber = TreasureManager.Instance.inviteMemberList.Count;
		_txtInviteNum.text = _selectNumber.ToString();
		_phalax.Build<InviteMemberItem, Get_guild_memberDown>(memberList.Count,1 ,memberList.ToArray());
	}

	void _OnClickBtnAll(GameObject go)
	{
		// All sets the count straight to the member total, without checking each row.
		_selectNumber = GuildManager.instance.MemberData.Count;
		_txtInviteNum.text = _selectNumber.ToString();
		EventManager.instance.DispatchEvent(TreasureManager.Instance,TreasureManager.SELECT_MEMBER_OPERATE,true);
	}

	void _OnClickBtnClear(GameObject go)
	{
		_selectNumber = 0;
		_txtInviteNum.text = _selectNumber.ToString();
		EventManager.instance.DispatchEvent(TreasureManager.Instance,TreasureManager.SELECT_MEMBER_OPERATE,false);
	}

	void _OnClickBtnComfirm(GameObject go)
	{
		// With nothing counted as selected, a hint is shown and the panel stays open.
		if(_selectNumber <= 0)
		{
			Hint.Show(OTManager.Get("gui_treasure_selectobj"));
			return;
		}
		for (int i = 0;i < _phalax.items.Count; i ++)
		{
			InviteMemberItem memberItem = _phalax.items[i].GetComponent<InviteMemberItem>();

			// Ticked rows are added without duplicates and unticked rows are removed, so the list
			// ends up matching the row toggles.
			if(memberItem.IsSelect() == true)
			{
				if(!TreasureManager.Instance.inviteMemberList.Contains(memberItem.data.player_id))
				{
					TreasureManager.Instance.inviteMemberList.Add(memberItem.data.player_id);
				}
			}
			else
				if(memberItem.IsSelect() == false)
				{
					if(TreasureManager.Instance.inviteMemberList.Contains(memberItem.data.player_id))
					{
						TreasureManager.Instance.inviteMemberList.Remove(memberItem.data.player_id);
					}
				}
		}

		// Dispatched after the list is final, so the invite alert's handler reads the confirmed
		// selection.
		EventManager.instance.DispatchEvent(TreasureManager.Instance,TreasureManager.CONFIRM_SELECT);
		Facade.Instance.SendNotification("HIDE_TREASURE_INVITEPANEL");
	}

	void _OnClickBtnClose(GameObject go)
	{
		Facade.Instance.SendNotification("HIDE_TREASURE_INVITEPANEL");
	}

	protected override void _Dispose()
	{
		Pool.GetComponent<UIEventListener>(_btnAll).onClick -= _OnClickBtnAll;
		Pool.GetComponent<UIEventListener>(_btnClear).onClick -= _OnClickBtnClear;
		Pool.GetComponent<UIEventListener>(_btnComfirm).onClick -= _OnClickBtnComfirm;
		Pool.GetComponent<UIEventListener>(_btnClose).onClick -= _OnClickBtnClose;
		// Removes both event listeners registered in _InitListener, along with the button handlers
		// above.
		EventManager.instance.RemoveEventListener(GuildManager.instance,"GUILD_UPDATE_MEMBERS",OnUpdateMember);
		EventManager.instance.RemoveEventListener(TreasureManager.Instance,TreasureManager.SELECT_OR_NOT,SelectOrNotMember);
	}
}
