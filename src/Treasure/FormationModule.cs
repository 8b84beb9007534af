using System;
using System.Collections.Generic;
using Basic.Managers;
using NetProtocol;
using UnityEngine;

public static class FormationTabItem
{
    /// <summary>Team kinds the formation sets: a new dig (12), the plunder team (13, TeamData.Type.Treasure), a dig's team reset.</summary>
    public static class FormationType
    {
        public const int TREASURE_MINE = 12;
        public const int TREASURE = 13;
        public const int SET_EXPED = 14;
    }
}

/// <summary>What the formation is opened with: the team kind, a template id, and what to do after confirm.</summary>
public class MutualFormation
{
    public int type;
    public int id;
    public Action onConfirm;
}

/// <summary>
/// 阵容: lists the own heroes as toggles; confirm saves the chosen team for its kind (12: 39002 with setMineId;
/// SET_EXPED: 39008 with resetMineId; 13: the Treasure team), calls onConfirm and closes.
/// </summary>
public class FormationModule : GameModule
{
    MutualFormation _mutual;
    Phalanx _heroes;
    readonly List<int> _ids = new List<int>();

    public override void OnAdd(object data)
    {
        _mutual = (MutualFormation)data;
        _heroes = UIUtil.GetChildByName<Phalanx>(gameObject, "Heroes");
        Pool.GetComponent<UIEventListener>(UIUtil.GetChildByName<UIButton>(gameObject, "btnConfirm")).onClick = _OnClickBtnConfirm;
        Pool.GetComponent<UIEventListener>(UIUtil.GetChildByName<UIButton>(gameObject, "btnClose")).onClick = go => Close();

        _ids.Clear();
        _ids.AddRange(HeroManager.instance.heroes.Keys);
        _ids.Sort();
        List<int> team = _mutual.type == FormationTabItem.FormationType.TREASURE
            ? HeroManager.instance.GetTeamHeroIDs((byte)TeamData.Type.Treasure) : new List<int>();
        _heroes.Reset(1, _ids.Count, _ids.Count);
        for (int i = 0; i < _ids.Count; i++)
        {
            HeroData hero = HeroManager.instance.heroes[_ids[i]];
            GameObject cell = _heroes.items[i];
            UIUtil.GetChildByName<UILabel>(cell, "txtName").text = hero.name;
            UIUtil.GetChildByName<UILabel>(cell, "txtLevel").text = hero.dynamicData.level.ToString();
            cell.GetComponent<UIToggle>().value = team.Contains(_ids[i]);
        }
    }

    /// <summary>The chosen hero ids, in list order.</summary>
    List<int> Chosen()
    {
        var chosen = new List<int>();
        for (int i = 0; i < _ids.Count; i++)
            if (_heroes.items[i].GetComponent<UIToggle>().value) chosen.Add(_ids[i]);
        return chosen;
    }

    void _OnClickBtnConfirm(GameObject go)
    {
        List<int> chosen = Chosen();
        TreasureManager tm = TreasureManager.Instance;
        switch (_mutual.type)
        {
            case FormationTabItem.FormationType.TREASURE_MINE:
                ProtocolManager.Send(39002, new TreasureMineTeamData { mineId = tm.setMineId, heroArray = chosen.ToArray() });
                break;
            case FormationTabItem.FormationType.SET_EXPED:
                ProtocolManager.Send(39008, new ResetTreasureMineTeamData { mineId = tm.resetMineId, heroArray = chosen.ToArray() });
                break;
            case FormationTabItem.FormationType.TREASURE:
                HeroManager.instance.SetTeam((byte)TeamData.Type.Treasure, chosen);
                break;
        }
        if (_mutual.onConfirm != null) _mutual.onConfirm();
        Close();
    }
}
