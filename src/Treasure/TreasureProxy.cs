/*
 * Listens for twelve treasure reply codes on registration. Each handler stops through Failed on a
 * nonzero error code, which shows a hint with the command and the code. Otherwise the reply is
 * stored in TreasureManager, or handed straight on, and the matching panel is updated only if it
 * is open. Several handlers chain a follow-up request: a dig team set, a mine reward or a reset on
 * an own mine refetch 39001; a search fetches 39004; a fight result or a claim refetches 39012. A
 * reset on an invited mine refetches that mine through 39014.
 */
using Basic.Managers;
using Basic.Net.Protocol;
using NetProtocol;
using PureMVC.Patterns;

/// <summary>
/// 寻宝代理: each treasure reply (39001-39014) updates TreasureManager and the open panel that shows it.
/// </summary>
public class TreasureProxy : Proxy
{
    public new const string NAME = "TreasureProxy";
    public TreasureProxy() : base(NAME) { }

    public override void OnRegister()
    {
        ProtocolManager.AddListener<PtAction<MineTreasureData>>(39001, _OnTreasureData);
        ProtocolManager.AddListener<PtAction<TreasureMineTeamData>>(39002, _OnSetMineTeam);
        ProtocolManager.AddListener<PtAction<int>>(39003, _OnResearch);
        ProtocolManager.AddListener<PtAction<PlunderTreasureData>>(39004, _OnPlunderTreasure);
        ProtocolManager.AddListener<PtAction<Treasure_Fight_Result_Down[]>>(39006, _OnFightResult);
        ProtocolManager.AddListener<PtAction<int>>(39007, _OnBuyBread);
        ProtocolManager.AddListener<PtAction<ResetTreasureMineTeamData>>(39008, _OnResetMineTeam);
        ProtocolManager.AddListener<PtAction<DefRecordData>>(39009, _OnDefRecord);
        ProtocolManager.AddListener<PtAction<long>>(39011, _OnDefReward);
        ProtocolManager.AddListener<PtAction<EnergyBreadData>>(39012, _OnEnergyBread);
        ProtocolManager.AddListener<PtAction<GoodsSpec[]>>(39013, _OnMineReward);
        ProtocolManager.AddListener<PtAction<MineData>>(39014, _OnInviteMine);
    }

    /// <summary>
    /// Shorthand for TreasureMediator.Get. It returns null when that panel is closed, and every
    /// caller checks for that.
    /// </summary>
    static T Open<T>() where T : Panel { return TreasureMediator.Get<T>(); }

    static bool Failed(int errCode, int cmd)
    {
        if (errCode == 0) return false;
        // Example: command 39003 with error 5 formats the gui_treasure_error text with "39003" and
        // "5".
        Hint.Show(OTManager.Get("gui_treasure_error", cmd.ToString(), errCode.ToString()));
        return true;
    }

    void _OnTreasureData(int errCode, MineTreasureData data)
    {
        if (Failed(errCode, 39001)) return;
        TreasureManager.Instance.meTreasureData = data;
        TreasurePanel p = Open<TreasurePanel>();
        if (p != null) p.UpdateTreasurePanel();
    }

    // A new dig (or a reset team) changes the list: fetch it again.
    void _OnSetMineTeam(int errCode, TreasureMineTeamData data)
    {
        // Nothing is updated from this reply itself. The refetched own data redraws the panel.
        if (!Failed(errCode, 39002)) ProtocolManager.Send(39001);
    }

    void _OnResetMineTeam(int errCode, ResetTreasureMineTeamData data)
    {
        if (Failed(errCode, 39008)) return;
        // The team panel is closed before the follow-up request goes out.
        Facade.Instance.SendNotification("HIDE_TREASURE_MINETEAMPANEL");
        // 派往被邀请的矿: 再取那个矿; 自己的矿: 再取宝藏数据
        if (System.Array.Exists(TreasureManager.Instance.meTreasureData.mineDatas, m => m.id == data.mineId)) ProtocolManager.Send(39001);
        else ProtocolManager.Send(39014, data.mineId);
    }

    /// <summary>The search reply carries the next search cost; the effect goes off and the found dig is fetched.</summary>
    void _OnResearch(int errCode, int nextCost)
    {
        // Sent before the error check, so the search effect also stops when the search fails.
        EventManager.instance.DispatchEvent(TreasureManager.Instance, TreasureManager.SHOWORHIDERESEARCHEFFECT, false);
        if (Failed(errCode, 39003)) return;
        // Needs meTreasureData already set by a 39001 reply.
        TreasureManager.Instance.meTreasureData.researchCost = nextCost;
        TreasurePanel p = Open<TreasurePanel>();
        if (p != null) p.UpdateResearchCost();
        // Fetches the target that the search found.
        ProtocolManager.Send(39004);
    }

    void _OnPlunderTreasure(int errCode, PlunderTreasureData data)
    {
        if (Failed(errCode, 39004)) return;
        // Replaces any earlier target.
        TreasureManager.Instance.nowPlunderTreasure = data;
        TreasurePanel p = Open<TreasurePanel>();
        if (p != null) p.AddPlunderTreasureData(data);
    }

    void _OnFightResult(int errCode, Treasure_Fight_Result_Down[] data)
    {
        if (Failed(errCode, 39006)) return;
        // The won flag comes from TreasureManager.fightResult as stored before this reply, not
        // from the reply itself.
        TreasureManager.Instance.treasureReward = data;
        Facade.Instance.SendNotification("HIDE_TREASUREDEFTEAMPANEL");
        TreasurePanel p = Open<TreasurePanel>();
        if (p != null) p.UpdatePlunderPanel(TreasureManager.Instance.fightResult == 1);
        // Bread is fetched again after the fight.
        ProtocolManager.Send(39012);
    }

    /// <summary>The buy reply is the new bread count.</summary>
    void _OnBuyBread(int errCode, int bread)
    {
        if (Failed(errCode, 39007)) return;
        MineTreasureData me = TreasureManager.Instance.meTreasureData;
        me.energyBread = bread;
        // The reply carries only the new bread count, so the purchase count is raised locally.
        // Example: 2 becomes 3.
        me.hasBuyTimes++;
        TreasurePanel p = Open<TreasurePanel>();
        if (p != null) p.UpdateEnergyBread();
        ExchangeEnergyBread e = Open<ExchangeEnergyBread>();
        if (e != null) e.UpdatePanel();
    }

    void _OnDefRecord(int errCode, DefRecordData data)
    {
        if (Failed(errCode, 39009)) return;
        TreasureRecordPanel p = Open<TreasureRecordPanel>();
        // The records go straight to the panel and are not stored. They are dropped if the panel
        // is closed.
        if (p != null) p.UpdateTreasureRecordPanel(data);
    }

    /// <summary>The claim reply is the claimed record's id; the bread it gave is fetched again.</summary>
    void _OnDefReward(int errCode, long recordId)
    {
        if (Failed(errCode, 39011)) return;
        TreasureRecordPanel p = Open<TreasureRecordPanel>();
        if (p != null) p.GetDefRecordReward(recordId);
        // Bread is fetched again because the claim may have changed it.
        ProtocolManager.Send(39012);
    }

    void _OnEnergyBread(int errCode, EnergyBreadData data)
    {
        if (Failed(errCode, 39012)) return;
        MineTreasureData me = TreasureManager.Instance.meTreasureData;
        me.energyBread = data.energyBread;
        // Both the count and the recovery start time are replaced, and meTreasureData has to be
        // set already.
        me.startRecoverTime = data.startRecoverTime;
        TreasurePanel p = Open<TreasurePanel>();
        if (p != null) p.UpdateEnergyBread();
    }

    void _OnMineReward(int errCode, GoodsSpec[] goods)
    {
        if (Failed(errCode, 39013)) return;
        // Example: goods with counts 100 and 5 give "100 + 5". An empty array gives an empty
        // string.
        string nums = string.Join(" + ", System.Array.ConvertAll(goods, g => g.num.ToString()));
        Hint.Show(OTManager.Get("gui_treasure_reward", nums));
        ProtocolManager.Send(39001);
    }

    void _OnInviteMine(int errCode, MineData data)
    {
        if (Failed(errCode, 39014)) return;
        TreasurePanel p = Open<TreasurePanel>();
        // The invited mine is not stored, only shown, and it is dropped if the panel is closed.
        if (p != null) p.ShowInviteMinePanel(data);
    }
}
