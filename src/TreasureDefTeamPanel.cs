/*
 * Popup that shows an opponent's defending team at the mine currently targeted for plunder, and
 * starts the plunder. UpdateDefTeam lays out one TreasureDefHeroItem per hero in the Phalanx and
 * fills the player info and the plunderable amount from TreasureManager.nowPlunderTreasure.
 * Plunder needs at least 2 bread, and otherwise opens the bread exchange popup. With enough bread
 * it stores the mine id, hero list and target player id in TreasureManager, then opens the
 * formation module, whose confirm sends ENTER_TREASURE_FIGHT.
 */
using UnityEngine;
using Basic.Managers;
using NetProtocol;
using PureMVC.Patterns;

public class TreasureDefTeamPanel : Panel 
{
	UILabel _txtAtk;
	UILabel _txtLevel;
	UILabel _txtName;
	UILabel _txtCost;
	UILabel _txtPlunder;
	UILabel _txtServerName;
	UISprite _imgPlayer;
	UISprite _imgPlunderIcon;
	UIButton _btnClose;
	UIButton _btnPlunder;
	Phalanx _phalax;
	MineTeamData _teamData;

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
		_txtAtk = UIUtil.GetChildByName<UILabel>(gameObject,"txtAtk");
		_txtLevel = UIUtil.GetChildByName<UILabel>(gameObject,"txtLevel");
		_txtName = UIUtil.GetChildByName<UILabel>(gameObject,"txtName");
		_txtCost = UIUtil.GetChildByName<UILabel>(gameObject,"txtCost");
		_txtPlunder = UIUtil.GetChildByName<UILabel>(gameObject,"txtPlunder");
		_txtServerName = UIUtil.GetChildByName<UILabel>(gameObject,"txtServerName");
		_imgPlayer = UIUtil.GetChildByName<UISprite>(gameObject,"imgPlayer");
		_imgPlunderIcon = UIUtil.GetChildByName<UISprite>(gameObject,"imgPlunderIcon");
		_btnClose = UIUtil.GetChildByName<UIButton>(gameObject,"btnClose");
		_btnPlunder = UIUtil.GetChildByName<UIButton>(gameObject,"btnPlunder");
		_phalax = UIUtil.GetChildByName<Phalanx>(gameObject,"Contain");
	}

	void _InitListener()
	{
		Pool.GetComponent<UIEventListener>(_btnClose).onClick += _OnClickBtnClose;
		Pool.GetComponent<UIEventListener>(_btnPlunder).onClick += _OnClickBtnPlunder;
	}

	public void UpdateDefTeam(MineTeamData teamData)
	{
		_teamData = teamData;
		int iCount = _teamData.heroIds.Length;
		// The Phalanx is reset to hold iCount items before items[i] is indexed below.
		_phalax.Reset(1,iCount,iCount);
		for(int i = 0;i < iCount;i ++)
		{
			// A new TreasureDefHeroItem is added to each item. isMine is false, so the enemy
			// health rules apply.
			TreasureDefHeroItem item = _phalax.items[i].AddComponent<TreasureDefHeroItem>();
			item.UpdateHero(_teamData.heroIds[i],false);
		}
		PlunderTreasureData ptData = TreasureManager.Instance.nowPlunderTreasure;
		_txtPlunder.text = ptData.canPlunderNum.ToString();
		_txtLevel.text = teamData.playerLevel.ToString();
		_txtName.text = teamData.playerName;
		_txtAtk.text = teamData.power.ToString();
		MineTplItem mineTpl = TPLManager.instance.GetMineById(ptData.cfgId);
		// Gold mines show one icon and every other mine type shows the other.
		if (mineTpl.type == (int)TreasureItem.MineType.Gold)
		{
			_imgPlunderIcon.spriteName = "New_JL_jingbi";
		}
		else
		{
			_imgPlunderIcon.spriteName = "New_JL_jingyan";
		}
	}

	void _OnClickBtnClose(GameObject go)
	{
		Facade.Instance.SendNotification("HIDE_TREASUREDEFTEAMPANEL");
	}

	void _OnClickBtnPlunder(GameObject go)
	{
		MineTreasureData treasureData = TreasureManager.Instance.meTreasureData;
		// With 0 or 1 bread the buy popup opens instead. With exactly 2 the plunder goes ahead.
		if (treasureData.energyBread < 2)
		{
			Facade.Instance.SendNotification("SHOW_EXCHANGEENERGYBREAD");
			return;
		}

		PlunderTreasureData ptData = TreasureManager.Instance.nowPlunderTreasure;
		// These values are written to the shared TreasureManager before the formation module
		// opens, so they are in place when its confirm fires.
		TreasureManager.Instance.setMineId = ptData.cfgId;
		TreasureManager.Instance.nowPlunderHeroList = _teamData.heroIds;
		TreasureManager.Instance.plunderPlayerId = _teamData.playerId;

		// The formation is opened as the TREASURE type for this mine id. The fight notification is
		// sent only from onConfirm.
		ModuleManager.instance.AddAdditionalModule(typeof(FormationModule),new MutualFormation
		{
			type = FormationTabItem.FormationType.TREASURE,
			id = ptData.cfgId,
			onConfirm = delegate() 
			{
				Facade.Instance.SendNotification("ENTER_TREASURE_FIGHT");
			},
		});
	}

	protected override void _Dispose()
	{
		Pool.GetComponent<UIEventListener>(_btnClose).onClick -= _OnClickBtnClose;
		Pool.GetComponent<UIEventListener>(_btnPlunder).onClick -= _OnClickBtnPlunder;
	}
}
