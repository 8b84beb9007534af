/*
 * Maps show and hide notification names to panel type names. A show finds the open panel of that
 * type or builds one through Pool.GetUI, then _Hand passes it the notification body: it sends a
 * request for some panels and calls an update method on others. A hide closes the open panel of
 * that type if there is one. TreasureProxy uses Get<T> to reach open panels when replies arrive.
 */
using System;
using System.Collections.Generic;
using Basic.Managers;
using NetProtocol;
using PureMVC.Interfaces;
using PureMVC.Patterns;

/// <summary>
/// 寻宝界面中介: each SHOW_X opens its view (Resources/UI/&lt;view&gt;) and hands it the notification's argument; each
/// HIDE_X closes it. HIDE_TREASURTYPEPANEL is spelt so by every sender.
/// </summary>
public class TreasureMediator : Mediator
{
    public new const string NAME = "TreasureMediator";

    /// <summary>
    /// Each value is both the resource name given to Pool.GetUI and the class name _Find compares,
    /// so the two have to match.
    /// </summary>
    static readonly Dictionary<string, string> _show = new Dictionary<string, string>
    {
        { "SHOW_TREASUREPANEL", "TreasurePanel" }, { "SHOW_TREASURERULEPANEL", "TreasureRulePanel" },
        { "SHOW_TREASURERECORDPANEL", "TreasureRecordPanel" }, { "SHOW_TREASURESELECTPANEL", "TreasureSelectPanel" },
        { "SHOW_TREASURETYPEPANEL", "TreasureTypePanel" }, { "SHOW_TREASURE_MINETEAMPANEL", "TreasureMineTeamPanel" },
        { "SHOW_TREASUREDEFTEAMPANEL", "TreasureDefTeamPanel" }, { "SHOW_EXCHANGEENERGYBREAD", "ExchangeEnergyBread" },
        { "SHOW_TREASURE_INVITEALERT", "TreasureInviteAlert" }, { "SHOW_TREASURE_INVITEPANEL", "TreasureInvitePanel" },
        { "SHOW_TREASUREDEFREWARD", "TreasureDefRewardAlert" },
    };
    static readonly Dictionary<string, string> _hide = new Dictionary<string, string>
    {
        { "HIDE_TREASUREPANEL", "TreasurePanel" }, { "HIDE_TREASURERULEPANEL", "TreasureRulePanel" },
        { "HIDE_TREASURERECORDPANEL", "TreasureRecordPanel" }, { "HIDE_TREASURESELECTPANEL", "TreasureSelectPanel" },
        { "HIDE_TREASURTYPEPANEL", "TreasureTypePanel" }, { "HIDE_TREASURE_MINETEAMPANEL", "TreasureMineTeamPanel" },
        { "HIDE_TREASUREDEFTEAMPANEL", "TreasureDefTeamPanel" }, { "HIDE_EXCHANGEENERGYBREAD", "ExchangeEnergyBread" },
        { "HIDE_TREASURE_INVITEALERT", "TreasureInviteAlert" }, { "HIDE_TREASURE_INVITEPANEL", "TreasureInvitePanel" },
        { "HIDE_TREASUREDEFREWARD", "TreasureDefRewardAlert" },
    };

    public TreasureMediator() : base(NAME) { }

    public override IList<string> ListNotificationInterests()
    {
        // Subscribes to every key of both maps.
        var names = new List<string>(_show.Keys);
        names.AddRange(_hide.Keys);
        return names;
    }

    /// <summary>The open panel of this type, or null.</summary>
    public static T Get<T>() where T : Panel
    {
        // Returns the first match in allPanels order and skips closed panels. With no match, the
        // cast of null yields null.
        return (T)Panel.allPanels.Find(p => p is T && !p.isClosed);
    }

    static Panel _Find(string view)
    {
        // Compares the short class name only, without its namespace.
        return Panel.allPanels.Find(p => p.GetType().Name == view && !p.isClosed);
    }

    public override void HandleNotification(INotification note)
    {
        string view;
        if (_hide.TryGetValue(note.Name, out view))
        {
            Panel open = _Find(view);
            // Hiding a panel that is not open does nothing.
            if (open != null) open.ToClosePanel();
            return;
        }
        if (!_show.TryGetValue(note.Name, out view)) return;
        Panel panel = _Find(view);
        if (panel == null)
        {
            // A new view is built only when none is open. A second show reuses the open panel and
            // hands it the new argument.
            panel = Pool.GetUI(view).GetComponent<Panel>();
        }
        _Hand(panel, note.Body);
    }

    static void _Hand(Panel panel, object body)
    {
        if (panel is TreasurePanel)
        {
            UICenterOnChild center = panel.GetComponentInChildren<UICenterOnChild>(true);
            AsynPhalanx cards = center.GetComponent<AsynPhalanx>();
            // Centers the card list on the first card only when nothing is centered yet, so
            // showing the panel again keeps the current card.
            if (center.centeredObject == null && cards.items.Count > 0) center.CenterOn(cards.items[0].transform);
            // 有参数时是被邀请的矿 (39014), 否则取自己的宝藏数据 (39001)
            if (body != null) ProtocolManager.Send(39014, Convert.ToInt64(body));
            else ProtocolManager.Send(39001);
        }
        else if (panel is TreasureRecordPanel) ProtocolManager.Send(39009);
        else if (panel is TreasureTypePanel) ((TreasureTypePanel)panel).UpdateTypePanel(Convert.ToInt32(body));
        else if (panel is TreasureMineTeamPanel)
        {
            // The body has to be a TreasureItem.TeamData here, or the cast throws.
            var team = (TreasureItem.TeamData)body;
            ((TreasureMineTeamPanel)panel).UpdateMineTeam(team.mineData, team.teamData, team.justCheck);
        }
        else if (panel is TreasureDefTeamPanel)
            ((TreasureDefTeamPanel)panel).UpdateDefTeam(TreasureManager.Instance.nowPlunderTreasure.teamDatas[Convert.ToInt32(body)]);
        else if (panel is TreasureInviteAlert) ((TreasureInviteAlert)panel).UpdatePanel((MineData)body);
        else if (panel is TreasureDefRewardAlert) ((TreasureDefRewardAlert)panel).recordId = Convert.ToInt64(body);
    }
}
