using System.Collections.Generic;
using NetProtocol;
using PureMVC.Patterns;
using UnityEngine;

public enum DotaType { Snatch }

/// <summary>What a fight starts with: both players and both sides' heroes.</summary>
public class MutualDotaData
{
    public int id;
    public DotaType type;
    public bool isSimulation, isAuto;
    public string playerName1, playerName2;
    public int playerIcon1, playerIcon2, playerFrame1, playerFrame2;
    public byte playerlevel1, playerlevel2;
    public string[] bgs;
    public List<HeroData> dotaMyData;
    public List<List<HeroData>> dotaOppData;
}

/// <summary>The fight's state for its parts: replay or live, quit.</summary>
public class DotaProxy : Proxy
{
    public new const string NAME = "DotaProxy";
    public bool isReplay, isQuit;
    public DotaProxy() : base(NAME) { }
    public static DotaProxy Get()
    {
        var p = Facade.Instance.RetrieveProxy(NAME) as DotaProxy;
        if (p == null) Facade.Instance.RegisterProxy(p = new DotaProxy());
        return p;
    }
}

/// <summary>The turn order of a fight (the plunder fight keeps none of its own).</summary>
public class BookTurn { }

/// <summary>
/// Stand-in for the battle module: the game's own fight simulation is not in this code. It builds
/// both sides from the MutualDotaData through HeroUtil.BulidHero (so each hero's passives spawn),
/// lets the match run FIGHT_TIME seconds, then ends the fight with DotaNotes.TREASURE_FIGHT_OVER carrying
/// the result the server gave (TreasureManager.fightResult), as a Treasure_Fight_Result_Up.
/// </summary>
public class DotaModule : Basic.Managers.GameModule
{
    public static DotaModule current;
    const float FIGHT_TIME = 0.5f;
    static readonly System.Func<bool> _running = () => current != null;

    public override void OnAdd(object arg)
    {
        var dota = (MutualDotaData)arg;
        current = this;
        MatchManager.Reset();
        Hero.allHeros.Clear();
        DotaProxy.Get().isQuit = false;
        DotaProxy.Get().isReplay = false;
        _Build(dota.dotaMyData, 0, MatchManager.instance.myTeamMO);
        _Build(dota.dotaOppData[0], 1, MatchManager.instance.oppTeamMO);
        Debug.Log("[dota] " + dota.type + " " + dota.playerName1 + " (" + dota.dotaMyData.Count + " heroes) vs " + dota.playerName2 + " (" + dota.dotaOppData[0].Count + " heroes) on " + dota.bgs[0]);
        if (!Engine.idleChecks.Contains(_running)) Engine.idleChecks.Add(_running);
        StartCoroutine(_Fight());
    }

    System.Collections.IEnumerator _Fight()
    {
        for (float t = 0; t < FIGHT_TIME; t += MatchManager.instance.deltaTime) yield return null;
        Over();
    }

    void _Build(List<HeroData> side, int teamID, MatchObject root)
    {
        for (int i = 0; i < side.Count; i++)
        {
            var d = side[i];
            d.dynamicData.id = (short)(teamID == 0 ? i + 1 : -(i + 1));
            d.dynamicData.other.teamID = teamID;
            var mo = new MatchObject(Pool.GetPrefab(d.tplID.ToString()));
            mo.position = new Vector3(teamID == 0 ? -1 - i : 1 + i, 0, 0);
            root.AddChild(mo);
            var hero = HeroUtil.BulidHero(mo, d, true);
            Debug.Log("[dota] " + hero.name + " grade " + hero.grade + ": " + string.Join(", ", hero.GetComponents<HeroEffect>().ConvertAll(e => e.GetType().Name)));
        }
    }

    /// <summary>Ends the fight with the server's result and clears the match.</summary>
    public void Over()
    {
        short result = TreasureManager.Instance.fightResult;
        Debug.Log("[dota] fight over, result " + result);
        DotaProxy.Get().isQuit = true;
        Object.Destroy(MatchManager.instance.myTeamMO.gameObject);
        Object.Destroy(MatchManager.instance.oppTeamMO.gameObject);
        current = null;
        Close();
        Facade.Instance.SendNotification(DotaNotes.TREASURE_FIGHT_OVER, new Treasure_Fight_Result_Up
        {
            fightResult = result, winPlayerList = new WinPlayerList[0], lostPlayerList = new LostPlayerList[0], fight_data = new byte[0]
        });
    }
}

/// <summary>TREASURE_FIGHT_OVER: sends the fight's result (39006); its reply goes to the plunder card.</summary>
public class TreasureFightOverCmd : SimpleCommand
{
    public override void Execute(PureMVC.Interfaces.INotification note) { Basic.Managers.ProtocolManager.Send(39006, note.Body); }
}

public class Layout_HeroStatisticsItem : MonoBehaviour
{
    public UISlider barHurt;
    public UILabel txtHurt;
}
