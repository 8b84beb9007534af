/*
 * Drives the treasure screens through clicks on view paths against the in-process server's seed
 * data, then checks labels, the commands sent and the server's own treasure state. Open resets
 * server and client state and shows the treasure panel, optionally with an invited dig's id; each
 * test begins with it. Sent reads "[net] send" lines from the log, so Open clears the log after
 * its own fetches. Some tests change TreasureManager fields, the server clock offset or template
 * values directly to reach an edge, and restore the ones other tests read.
 */
using System;
using System.Linq;
using Basic.Managers;
using NetProtocol;
using Servers;
using UnityEngine;
using Xunit;

/// <summary>The treasure screens from the start (seed data), then the rules and error paths behind them.</summary>
public class TreasureTests
{
    const string Card = "TreasurePanel/Scroll/Child/TreasureItem";

    // Fresh server state, treasure views closed, the treasure screen opened (with an invited dig's id when given).
    static void Open(object arg = null)
    {
        TestHost.Boot();
        // Copied to an array first because closing a panel removes it from allPanels.
        foreach (Panel p in Panel.allPanels.ToArray()) if (p is TreasurePanel || p.GetType().Name.StartsWith("Treasure") || p is ExchangeEnergyBread) p.ToClosePanel();
        foreach (GameModule m in ModuleManager.instance.modules.ToArray()) m.Close();
        // The finished-dig test moves the server clock, so it is zeroed before the data is reset.
        GameServer.ClockOffset = TimeSpan.Zero;
        Program.game.Reset();
        GuildManager.instance.Fetch();
        // Settled before the log is cleared, so replies to the reset and the guild fetch are not
        // counted by Sent.
        TestHost.Settle();
        TestHost.ClearLog();
        TestHost.Notify("SHOW_TREASUREPANEL", arg);
    }

    static string Text(string path) { return TestHost.Find<UILabel>(path).text; }
    static bool Shown(string path) { return TestHost.Find(path) != null; }
    static TreasurePanel Panel1 { get { return TreasureMediator.Get<TreasurePanel>(); } }
    static void Click(string path) { TestHost.Click(path); }
    static bool Sent(int cmd) { return TestHost.Logged("[net] send " + cmd); }

    /// <summary>
    /// Toggles the given hero cells in order, then confirms; with no cells it confirms the team
    /// already preselected.
    /// </summary>
    static void PickHeroes(params int[] cells)
    {
        foreach (int i in cells) Click("FormationModule/Heroes/Hero" + i);
        Click("FormationModule/btnConfirm");
    }

    [Fact]
    public void ScreenShowsDigsBreadTitleArrowsAndBreadHint()
    {
        Open();
        // The seed gives three cards; the title and arrows follow the card in view, with left
        // hidden on the first and right hidden on the last.
        Assert.Equal(3, Panel1.GetComponentInChildren<AsynPhalanx>().items.Count);
        Assert.Equal("Small Elixir Spring", Text("TreasurePanel/txtTitle"));
        Assert.True(Shown(Card + "2/MenuItem/btnMine"));
        Assert.Equal("6/10", Text("TreasurePanel/CommonPanel/BreadObj/txtBreadNum"));
        Assert.False(Shown("TreasurePanel/btnLeft"));
        Click("TreasurePanel/btnRight");
        Assert.Equal("Small Gold Mine", Text("TreasurePanel/txtTitle"));
        Assert.True(Shown("TreasurePanel/btnLeft") && Shown("TreasurePanel/btnRight"));
        Click("TreasurePanel/btnRight");
        Assert.Equal("Treasure Hunt", Text("TreasurePanel/txtTitle"));
        Assert.False(Shown("TreasurePanel/btnRight"));

        // Pressing the bread icon opens the tips panel; the short wait lets it build its labels.
        TestHost.Press("TreasurePanel/CommonPanel/BreadObj", true);
        TestHost.Wait(0.1f);
        Assert.Equal("2/3", Text("BreadTipsPanel/txtHasBuyTime"));
        int next = (int)TimeSpan.Parse(Text("BreadTipsPanel/showTime/txtNextBreadTime")).TotalSeconds;
        Assert.InRange(next, 1, 600);
        // At 6/10, 4 bread are missing; the next one arrives within one 600 s interval, and the
        // other three take 600 s each, giving 3 × 600 + next.
        Assert.Equal(TimeSpan.FromSeconds(3 * 600 + next).ToString(), Text("BreadTipsPanel/showTime/txtAllRecoverTime"));
        TestHost.Press("TreasurePanel/CommonPanel/BreadObj", false);
        Assert.False(Shown("TreasurePanel/CommonPanel/BreadTipsPanel"));

        // 1250 s since recovery began: 2 of the 4 missing are back, counted once however many ticks pass
        TreasureManager.Instance.meTreasureData.startRecoverTime -= 1150;
        TestHost.Press("TreasurePanel/CommonPanel/BreadObj", true);
        TestHost.Wait(3.5f);
        next = (int)TimeSpan.Parse(Text("BreadTipsPanel/showTime/txtNextBreadTime")).TotalSeconds;
        // With 8 held only 2 are missing, so one full interval follows the next bread: 600 + next.
        Assert.Equal(TimeSpan.FromSeconds(600 + next).ToString(), Text("BreadTipsPanel/showTime/txtAllRecoverTime"));
        TestHost.Press("TreasurePanel/CommonPanel/BreadObj", false);
    }

    [Fact]
    public void StartDigThroughSelectTypeAndFormation_ThenVipCap()
    {
        Open();
        Click(Card + "2/MenuItem/btnMine");
        Click("TreasureSelectPanel/btnGoldMine");
        Assert.Equal("Large (4 h)", Text("TreasureTypePanel/Container/TreasureTypeItem1/txtType"));
        Click("TreasureTypePanel/Container/TreasureTypeItem1");
        // The first type item, labelled "Large (4 h)", selects mine template 102.
        Assert.Equal(102, TreasureManager.Instance.setMineId);
        PickHeroes(0, 2);
        // 39002 starts the dig and 39001 then refreshes the list; both selection panels close.
        Assert.True(Sent(39002) && Sent(39001));
        Assert.Null(TreasureMediator.Get<TreasureTypePanel>());
        Assert.Null(TreasureMediator.Get<TreasureSelectPanel>());
        // Cells 0 and 2 are heroes 1001 and 1003, now stored on the server's third mine.
        Assert.Equal(new[] { 1001, 1003 }, Program.game.treasure.mines[2].heroes);
        Assert.Equal("Great Gold Mine", Text("TreasurePanel/txtTitle"));
        Assert.Equal("New_JL_jingbi", TestHost.Find<UISprite>(Card + "0/MineItem/imgResIcon1").spriteName);
        Assert.Equal("64", Text(Card + "0/MineItem/txtSpeed")); // (3000000 + 2300 x 1500) / 100000
        Assert.True(Shown(Card + "3/MenuItem/btnMine"));

        TestHost.ClearLog();
        // The fourth card's dig button is refused at the cap with a hint, and the select panel is
        // not requested.
        Click(Card + "3/MenuItem/btnMine");
        Assert.True(TestHost.Logged("[hint] " + OTManager.Get("gui_treasure_maxMine")));
        Assert.False(TestHost.Logged("SHOW_TREASURESELECTPANEL"));
    }

    [Fact]
    public void FinishedDigGivesReward_TeamViewAndReset()
    {
        Open();
        // A 10 s offset plus 6 s of frames lets the first dig finish, so its card shows the
        // finished marker.
        GameServer.ClockOffset = TimeSpan.FromSeconds(10);
        TestHost.Wait(6);
        Assert.True(Shown(Card + "0/MineItem/mineFinshed"));
        Click(Card + "0/MineItem/mineFinshed");
        Assert.True(TestHost.Logged("[hint] You collected 40 + 10."));
        // Collecting removes that dig, leaving one mine on the server.
        Assert.Single(Program.game.treasure.mines);

        Click(Card + "0/MineItem/btnHero");
        Assert.Equal("37", Text("TreasureMineTeamPanel/txtProduct")); // 20 + 1700 x 0.01
        Assert.Equal("1700", Text("TreasureMineTeamPanel/txtAtk"));
        Click("TreasureMineTeamPanel/btnReset");
        // Reset with only cell 4 makes hero 1005 the whole team, sent as 39008, and the speed
        // falls to 30.
        PickHeroes(4);
        Assert.True(Sent(39008));
        Assert.Equal(new[] { 1005 }, Program.game.treasure.mines[0].heroes);
        Assert.Null(TreasureMediator.Get<TreasureMineTeamPanel>());
        Assert.Equal("30", Text(Card + "0/MineItem/txtSpeed"));
    }

    [Fact]
    public void HelperButtonsShowTheHelpersTeams()
    {
        Open();
        var mine = Program.game.treasure.mines[0];
        // A helper team is added to the server's first mine, and 39001 refreshes the cards so they
        // show its button.
        mine.helpers = mine.helpers.Append(new MineTeamData { playerName = "Tilde", heroIds = new EnemyHeroList[0] }).ToArray();
        ProtocolManager.Send(39001);
        TestHost.Settle();
        TestHost.ClearLog();
        Click(Card + "1/MineItem/btnHero1");
        Assert.Single(TestHost.Log, l => l.StartsWith("[notify] SHOW_TREASURE_MINETEAMPANEL")); // one per click after a refresh
        Assert.Equal("Oskar", Text("TreasureMineTeamPanel/txtName"));
        Assert.False(Shown("TreasureMineTeamPanel/btnReset"));
        Click(Card + "1/MineItem/btnHero2");
        Assert.Equal("Tilde", Text("TreasureMineTeamPanel/txtName"));
        Click(Card + "1/MineItem/btnHero");   // the open panel now shows the own team
        Assert.True(Shown("TreasureMineTeamPanel/btnReset"));
    }

    [Fact]
    public void SearchShowsEffectThenPlunderCardThatExpires()
    {
        Open();
        var panel = Panel1;
        bool effectSeen = false;
        // The effect counts as seen only if the event reports it shown while the magnifier is
        // active; the listener lives only around the click.
        EventManager.EventCallback seen = a => effectSeen |= (bool)a[0] && panel.magnifierObj.activeSelf;
        EventManager.instance.AddEventListener(TreasureManager.Instance, TreasureManager.SHOWORHIDERESEARCHEFFECT, seen);
        Click(Card + "2/MenuItem/btnFind");
        EventManager.instance.RemoveEventListener(TreasureManager.Instance, TreasureManager.SHOWORHIDERESEARCHEFFECT, seen);
        Assert.True(effectSeen);
        // Once the search reply arrives, both the cloud and the magnifier are hidden again.
        Assert.False(panel.yunObj.activeSelf || panel.magnifierObj.activeSelf);
        Assert.True(Sent(39003) && Sent(39004));
        Assert.Equal("180", Text(Card + "2/PlunderItem/plunderObj/txtPlunderNum"));
        Assert.Equal("30", Text(Card + "2/PlunderItem/plunderObj/btnReFind/txtFindCost"));
        Assert.True(Shown(Card + "2/PlunderItem/plunderObj/btnDefHero2"));
        Assert.False(Shown(Card + "2/PlunderItem/plunderObj/btnDefHero3"));
        Assert.Equal("Great Gold Mine", Text("TreasurePanel/txtTitle"));

        // Searching again replaces the target, whose plunder amount is 90.
        Click(Card + "2/PlunderItem/plunderObj/btnReFind");
        Assert.Equal("90", Text(Card + "2/PlunderItem/plunderObj/txtPlunderNum"));
        // A lifetime of 2 s is shorter than the 4 s of frames that follow, so the plunder card
        // expires and is removed.
        TreasureManager.Instance.nowPlunderTreasure.lastTime = 2;
        TestHost.Wait(4);
        Assert.False(Shown(Card + "2/PlunderItem"));
    }

    [Fact]
    public void DefenderTeam_BreadUnderTwoOpensBuy_ElsePlunderFormation()
    {
        Open();
        Click(Card + "2/MenuItem/btnFind");
        Click(Card + "2/PlunderItem/plunderObj/btnDefHero1");
        Assert.Equal("Karn", Text("TreasureDefTeamPanel/txtName"));
        // The first defender's blood bar is half full, and the second defender is shown dead.
        Assert.Equal(0.5f, TestHost.Find<UISprite>("TreasureDefTeamPanel/Contain/TreasureDefHeroItem1/BloodParent/imgBlood").fillAmount);
        Assert.True(Shown("TreasureDefTeamPanel/Contain/TreasureDefHeroItem2/txtDead"));
        Assert.Equal("bk_yingxiong_03", TestHost.Find<UISprite>("TreasureDefTeamPanel/Contain/TreasureDefHeroItem1/imgGrade").spriteName);

        // With 1 bread, under the 2 needed, plunder opens the bread exchange and no formation
        // module.
        TreasureManager.Instance.meTreasureData.energyBread = 1;
        Click("TreasureDefTeamPanel/btnPlunder");
        Assert.NotNull(TreasureMediator.Get<ExchangeEnergyBread>());
        Assert.Empty(ModuleManager.instance.modules.OfType<FormationModule>());
        TestHost.Notify("HIDE_EXCHANGEENERGYBREAD");

        TreasureManager.Instance.meTreasureData.energyBread = 6;
        // Team 13 is saved because picking heroes below changes it, and it is restored at the end.
        var team = HeroManager.instance.GetTeamHeroIDs(13);
        Click("TreasureDefTeamPanel/btnPlunder");
        // The plunder target and its three defending heroes are set before the formation opens.
        Assert.Equal(20001, TreasureManager.Instance.plunderPlayerId);
        Assert.Equal(3, TreasureManager.Instance.nowPlunderHeroList.Length);
        PickHeroes(1); // the Treasure team 1001,1003,1005 is preselected; add 1002
        Assert.Equal(new[] { 1001, 1002, 1003, 1005 }, HeroManager.instance.GetTeamHeroIDs(13));
        // Confirming enters the fight and sends 39005.
        Assert.True(TestHost.Logged("[notify] ENTER_TREASURE_FIGHT") && Sent(39005));
        HeroManager.instance.SetTeam(13, team);
    }

    [Fact]
    public void WonFightShowsRewardOnPlunderCard()
    {
        Open();
        Click(Card + "2/MenuItem/btnFind");
        Click(Card + "2/PlunderItem/plunderObj/btnDefHero1");
        Click("TreasureDefTeamPanel/btnPlunder");
        // No cells are toggled, so the preselected team fights; two seconds of frames let the
        // result and 39006 arrive.
        PickHeroes();
        TestHost.Wait(2);
        Assert.True(Sent(39006));
        Assert.Equal(1, TreasureManager.Instance.fightResult);
        Assert.Equal("180", Text(Card + "2/PlunderItem/winObj/txtMainNum"));
        Assert.Equal("45", Text(Card + "2/PlunderItem/winObj/txtSubNum"));
        // The fight cost 2 bread, 6 down to 4.
        Assert.Equal("4/10", Text("TreasurePanel/CommonPanel/BreadObj/txtBreadNum"));
        Assert.Null(TreasureMediator.Get<TreasureDefTeamPanel>());
        Click(Card + "2/PlunderItem/winObj");
        Assert.False(Shown(Card + "2/PlunderItem/winObj"));
    }

    [Fact]
    public void BuyBreadUnderCapThenNothingAtCap()
    {
        Open();
        TestHost.Notify("SHOW_EXCHANGEENERGYBREAD");
        // Two of three purchases are used, and each costs 50 diamonds.
        Assert.Equal("Bought today: 2/3", Text("ExchangeEnergyBread/txt_content"));
        Assert.Equal("50", Text("ExchangeEnergyBread/txt_diamond"));
        Click("ExchangeEnergyBread/btn_buy");
        Assert.Equal("Bought today: 3/3", Text("ExchangeEnergyBread/txt_content"));
        // A purchase adds 5 bread, 6 to 11, which goes above the cap of 10.
        Assert.Equal("11/10", Text("TreasurePanel/CommonPanel/BreadObj/txtBreadNum"));
        TestHost.ClearLog();
        // At 3/3 the button sends no purchase command.
        Click("ExchangeEnergyBread/btn_buy");
        Assert.False(Sent(39007));
    }

    [Fact]
    public void InviteChosenMembersOrWholeGuild_NeedsGuildAndOneChosen()
    {
        Open();
        Click(Card + "1/MineItem/btnInvite2");
        Click("TreasureInviteAlert/btnChange");
        // All 4 guild members are chosen when the panel opens.
        Assert.Equal("4", Text("TreasureInvitePanel/txtInviteNum"));
        Click("TreasureInvitePanel/btnClear");
        // Confirming with nobody chosen gives the select hint and keeps the panel open.
        Click("TreasureInvitePanel/btnComfirm");
        Assert.True(TestHost.Logged("[hint] " + OTManager.Get("gui_treasure_selectobj")));
        Click("TreasureInvitePanel/DragPanel/Container/InviteMemberItem1/btnToggle");
        Click("TreasureInvitePanel/DragPanel/Container/InviteMemberItem2/btnToggle");
        Assert.Equal("2", Text("TreasureInvitePanel/txtInviteNum"));
        // Row 1's toggle is kept so its state can be read after this list is closed.
        var closedRow = TestHost.Find<UIToggle>("TreasureInvitePanel/DragPanel/Container/InviteMemberItem1/btnToggle");
        Click("TreasureInvitePanel/btnComfirm");
        Assert.Equal("Mira Oskar ", Text("TreasureInviteAlert/txtMember"));
        TestHost.Type("TreasureInviteAlert/Input", "come dig");
        Click("TreasureInviteAlert/btnConfirm");
        Send_msg_updateUp msg = Program.game.lastChat;
        // The content is the dig name with the typed text appended directly, without a separator.
        Assert.Equal((4, 3, 9001L, "Small Gold Minecome dig"), ((int)msg.type, (int)msg.subtype, msg.fightId, msg.content));
        Assert.Equal(new[] { 20011L, 20012L }, msg.playerList);

        // Reopened and confirmed without a change, the invite goes to all 4 members.
        Click(Card + "1/MineItem/btnInvite2");
        Click("TreasureInviteAlert/btnConfirm");
        Assert.Equal(4, Program.game.lastChat.playerList.Length);
        Click(Card + "1/MineItem/btnInvite2");
        Click("TreasureInviteAlert/btnChange");
        Click("TreasureInvitePanel/btnClear");
        Assert.True(closedRow.value);   // rows of a closed list no longer follow clear
        Click("TreasureInvitePanel/btnClose");
        Click("TreasureInviteAlert/btnCancel");

        // Without a guild the invite button gives the join-guild hint and opens no alert.
        GuildManager.instance.oneselfData.guildId = 0;
        TestHost.ClearLog();
        Click(Card + "1/MineItem/btnInvite2");
        Assert.True(TestHost.Logged("[hint] " + OTManager.Get("gui_treasure_needJoinGuild")));
        Assert.Null(TreasureMediator.Get<TreasureInviteAlert>());
    }

    [Fact]
    public void InvitedDigShowsOneCardWithSeeHeroAndDispatch()
    {
        // With an invited dig's id the panel requests 39014 instead of 39001 and shows a single
        // card with no arrows.
        Open(8001L);
        Assert.True(Sent(39014) && !Sent(39001));
        Assert.Single(Panel1.GetComponentInChildren<AsynPhalanx>().items);
        Assert.False(Shown("TreasurePanel/btnLeft") || Shown("TreasurePanel/btnRight"));
        Assert.True(Shown(Card + "0/MineItem/dispatchTeam/btnSeeHero1") && Shown(Card + "0/MineItem/dispatchTeam/btnDispatch1"));
        Assert.False(Shown(Card + "0/MineItem/dispatchTeam/btnSeeHero2"));
        // The helper's team panel opens without the reset button, which only the own team has.
        Click(Card + "0/MineItem/dispatchTeam/btnSeeHero1");
        Assert.Equal("Mira", Text("TreasureMineTeamPanel/txtName"));
        Assert.False(Shown("TreasureMineTeamPanel/btnReset"));
        TestHost.Notify("HIDE_TREASURE_MINETEAMPANEL");

        Click(Card + "0/MineItem/dispatchTeam/btnDispatch1");
        // Dispatching cell 3 adds a second team to the server's invite, so the second view button
        // appears and the dispatch button goes.
        PickHeroes(3);
        Assert.Equal(2, Program.game.treasure.invites[0].teamDatas.Length);
        Assert.True(Shown(Card + "0/MineItem/dispatchTeam/btnSeeHero2"));
        Assert.False(Shown(Card + "0/MineItem/dispatchTeam/btnDispatch1"));
    }

    [Fact]
    public void RecordsClaimShowsClaimed()
    {
        Open();
        Click("TreasurePanel/btnRecord");
        // Row 0 can be claimed, row 1 was plundered and has no claim button, row 2 is already
        // claimed.
        Assert.Equal("Karn", Text("TreasureRecordPanel/Draggable/Container/DefRecordItem0/txtName"));
        Assert.Equal("Plundered", Text("DefRecordItem1/txtResult"));
        Assert.False(Shown("DefRecordItem1/btnGet"));
        Assert.True(Shown("DefRecordItem2/txtGot"));
        Click("DefRecordItem0/btnGet");
        // The alert holds the id of the record being claimed.
        Assert.Equal(5001, TreasureMediator.Get<TreasureDefRewardAlert>().recordId);
        Click("TreasureDefRewardAlert/btnConfirm");
        Assert.True(Shown("DefRecordItem0/txtGot"));
        Assert.False(Shown("DefRecordItem0/btnGet"));
        // Claiming adds the seed template's 2 bread, 6 to 8.
        Assert.Equal("8/10", Text("TreasurePanel/CommonPanel/BreadObj/txtBreadNum"));
    }

    [Fact]
    public void RulesTextAndClose()
    {
        Open();
        Click("TreasurePanel/btnRule");
        // The rule label shows the localized mine_rule text unchanged.
        Assert.Equal(OTManager.Get("mine_rule"), Text("TreasureRulePanel/txtRule"));
        Assert.StartsWith("Dig:", Text("TreasureRulePanel/txtRule"));
        Click("TreasureRulePanel/btnClose");
        TestHost.Settle();
        Assert.Null(TestHost.Find("TreasureRulePanel"));
    }

    [Fact]
    public void ErrorReplyGivesHintAndLeavesData()
    {
        Open();
        // A 39013 request for dig 9001 is refused by the server as busy.
        ProtocolManager.Send(39013, 9001L);
        TestHost.Settle();
        // The hint is built from gui_treasure_error with the command number and the server's error
        // code.
        Assert.True(TestHost.Logged("[hint] " + OTManager.Get("gui_treasure_error", "39013", GameServer.ERR_MINE_BUSY.ToString())));
        // The failed reply leaves the client's two digs as they were.
        Assert.Equal(2, TreasureManager.Instance.meTreasureData.mineDatas.Length);
    }
}
