/*
 * Popup that sends a guild chat invitation for a mine fight. On init it clears the shared
 * inviteMemberList and requests the guild member list with protocol 30013. The change button opens
 * the invite panel, whose confirm raises CONFIRM_SELECT; this alert turns that event into a short
 * summary of the chosen names. Confirm sends protocol 28001 with the mine name, the typed text and
 * the chosen ids; an empty selection means every member in MemberData. UpdatePanel must run before
 * confirm, since it sets _mineTplItem and _mineData.
 */
using UnityEngine;
using System.Collections.Generic;
using Basic.Managers;
using NetProtocol;
using PureMVC.Patterns;

public class TreasureInviteAlert : Panel 
{
	UILabel _txtTreaseName;
	UILabel _txtMember;
	UIButton _btnCancel;
	UIButton _btnConfirm;
	UIButton _btnChange;
	UIInput _input;
	MineTplItem _mineTplItem;
	MineData _mineData;

	protected override void _PreStart()
	{
		isPopup = true;
		hasMask = true;
	}
	
	protected override void _Init()
	{
		_InitReference();
		_InitListener();
		// Clearing the list means each opening starts with no selection, which the label and the
		// confirm handler treat as the whole guild.
		TreasureManager.Instance.inviteMemberList.Clear();
		ProtocolManager.instance.SendMessage(30013,new Get_guild_memberUp { guild_id = GuildManager.instance.oneselfData.guildId});
	}

	void _InitReference()
	{
		_txtTreaseName = UIUtil.GetChildByName<UILabel>(gameObject,"txtTreaseName");
		_txtMember = UIUtil.GetChildByName<UILabel>(gameObject,"txtMember");
		_btnCancel = UIUtil.GetChildByName<UIButton>(gameObject,"btnCancel");
		_btnConfirm = UIUtil.GetChildByName<UIButton>(gameObject,"btnConfirm");
		_btnChange = UIUtil.GetChildByName<UIButton>(gameObject,"btnChange");
		_input = UIUtil.GetChildByName<UIInput>(gameObject,"Input");
		_txtMember.text = OTManager.Get("gui_treasure_allGuild");
	}

	void _InitListener()
	{
		Pool.GetComponent<UIEventListener>(_btnCancel).onClick += _OnClickBtnCancel;
		Pool.GetComponent<UIEventListener>(_btnConfirm).onClick += _OnClickBtnConfirm;
		Pool.GetComponent<UIEventListener>(_btnChange).onClick += _OnClickBtnChange;
		EventManager.instance.AddEventListener(TreasureManager.Instance,TreasureManager.CONFIRM_SELECT,_ComfirmSelect);
	}

	void _ComfirmSelect(params object[] args)
	{
		List<long> memberList = TreasureManager.Instance.inviteMemberList;
		// Names are listed only when fewer than all members are selected. At most the first two
		// names appear, followed by "..." when more are selected than shown.
		if (memberList.Count < GuildManager.instance.MemberData.Count)
		{
			string strName = string.Empty;
			for (int i = 0;i < 2; i ++)
			{
				if (i < memberList.Count)
				{
					// Entry 2 of MemberInfo is used as the display name. Each name is followed by
					// a space.
					strName += GuildManager.instance.MemberInfo(memberList[i])[2] + " ";
				}

			}
			// Three of ten members selected shows two names and then "..."; two selected shows
			// just the two names.
			if(memberList.Count > 2) 
			{
				strName += "...";
			}
			_txtMember.text = strName;
		}
		else
		{
			_txtMember.text = OTManager.Get("gui_treasure_allGuild");
		}
	}

	public void UpdatePanel(MineData mineData)
	{
		_mineTplItem = TPLManager.instance.GetMineById(mineData.cfgId);
		this._mineData = mineData;
		_txtTreaseName.text = OTManager.Get(_mineTplItem.name);
	}

	void _OnClickBtnCancel(GameObject go)
	{
		Facade.Instance.SendNotification("HIDE_TREASURE_INVITEALERT");
	}

	void _OnClickBtnConfirm(GameObject go)
	{
		List<long> sendPlayerList = TreasureManager.Instance.inviteMemberList;
		var chatProxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
		string strContent = _input.value;
		// Empty input sends only the localized mine name. Otherwise the typed text follows the
		// name directly, with no separator.
		if (string.IsNullOrEmpty(strContent))
		{
			strContent = OTManager.Get(_mineTplItem.name);
		}
		else
		{
			strContent = OTManager.Get(_mineTplItem.name) + strContent;
		}

		// sendPlayerList is the same list object as inviteMemberList, so filling it here also
		// fills the shared selection.
		if (sendPlayerList.Count == 0 && GuildManager.instance.MemberData != null && GuildManager.instance.MemberData.Count > 0)
		{
			foreach (var data in GuildManager.instance.MemberData)
			{
				// Entry 1 of each member row is cast to the long player id, matching InvitePanel's
				// mapping.
				sendPlayerList.Add((long)data[1]);
			}
		}
		// fightId comes from the MineData given to UpdatePanel; the list is copied into an array
		// for the message.
		ProtocolManager.instance.SendMessage(28001,new Send_msg_updateUp{
			type = 4,
			subtype = 3,
			content = strContent,
			name = PlayerManager.me.playerName,
			level = PlayerManager.me.playerLevel,
			icon = PlayerManager.me.playerIcon,
			fightId = _mineData.id,
			playerList = sendPlayerList.ToArray(),
		});

		Facade.Instance.SendNotification("HIDE_TREASURE_INVITEALERT");
	}

	void _OnClickBtnChange(GameObject go)
	{
		Facade.Instance.SendNotification("SHOW_TREASURE_INVITEPANEL");
		// The invite panel builds its rows only in its GUILD_UPDATE_MEMBERS handler, so it is
		// shown before the member list is requested again.
		ProtocolManager.instance.SendMessage(30013,new Get_guild_memberUp { guild_id = GuildManager.instance.oneselfData.guildId});
	}

	protected override void _Dispose()
	{
		Pool.GetComponent<UIEventListener>(_btnCancel).onClick -= _OnClickBtnCancel;
		Pool.GetComponent<UIEventListener>(_btnConfirm).onClick -= _OnClickBtnConfirm;
		Pool.GetComponent<UIEventListener>(_btnChange).onClick -= _OnClickBtnChange;
		// Removes the CONFIRM_SELECT listener added in _InitListener.
		EventManager.instance.RemoveEventListener(TreasureManager.Instance,TreasureManager.CONFIRM_SELECT,_ComfirmSelect);
	}
}
