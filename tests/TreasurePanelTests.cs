/*
 * Drives two treasure popups through the real screens, the invite member label and the defence
 * reward alert, against the in-process server's seed data. Open closes every treasure panel, the
 * bread exchange and all modules, zeroes the server clock offset, resets the server's game data
 * and refetches the guild, then shows the treasure panel, so each test starts from the same state.
 * Tests act only through clicks on view paths and read the labels back.
 */
using System;
using System.Linq;
using Basic.Managers;
using Servers;
using Xunit;

/// <summary>Mends in the treasure popups (invite label, defence reward amount), through the real screens from the start.</summary>
public class TreasurePanelTests
{
    const string Card = "TreasurePanel/Scroll/Child/TreasureItem";
    const string Member = "TreasureInvitePanel/DragPanel/Container/InviteMemberItem";

    static void Open()
    {
        TestHost.Boot();
        // ToArray copies the list first, since closing a panel changes allPanels while it is being
        // iterated.
        foreach (Panel p in Panel.allPanels.ToArray()) if (p.GetType().Name.StartsWith("Treasure") || p is ExchangeEnergyBread) p.ToClosePanel();
        foreach (GameModule m in ModuleManager.instance.modules.ToArray()) m.Close();
        GameServer.ClockOffset = TimeSpan.Zero;
        Program.game.Reset();
        GuildManager.instance.Fetch();
        TestHost.Notify("SHOW_TREASUREPANEL");
    }

    static string Text(string path) { return TestHost.Find<UILabel>(path).text; }

    // Invite label: up to two names (one when one is chosen); "..." only when more are chosen than the two shown.
    [Fact]
    public void InviteLabelEllipsisOnlyBeyondTwoNames()
    {
        Open();
        // Opens the invite alert from the second card, clears every member and chooses only the
        // third row.
        TestHost.Click(Card + "1/MineItem/btnInvite2");
        TestHost.Click("TreasureInviteAlert/btnChange");
        TestHost.Click("TreasureInvitePanel/btnClear");
        TestHost.Click(Member + "3/btnToggle");
        TestHost.Click("TreasureInvitePanel/btnComfirm");
        Assert.Equal("Tilde ", Text("TreasureInviteAlert/txtMember"));
        // The chosen row's id is what the manager keeps as the invite list.
        Assert.Equal(new[] { 20013L }, TreasureManager.Instance.inviteMemberList);

        // Two members chosen show both names, each followed by a space, with no ellipsis.
        TestHost.Click("TreasureInviteAlert/btnChange");
        TestHost.Click("TreasureInvitePanel/btnClear");
        TestHost.Click(Member + "1/btnToggle");
        TestHost.Click(Member + "2/btnToggle");
        TestHost.Click("TreasureInvitePanel/btnComfirm");
        Assert.Equal("Mira Oskar ", Text("TreasureInviteAlert/txtMember"));

        // Without clearing, choosing the third row makes three chosen, so "..." follows the two
        // names shown.
        TestHost.Click("TreasureInviteAlert/btnChange");
        TestHost.Click(Member + "3/btnToggle");
        TestHost.Click("TreasureInvitePanel/btnComfirm");
        Assert.Equal("Mira Oskar ...", Text("TreasureInviteAlert/txtMember"));
    }

    // The claim alert shows the bread the template gives, which the claim then adds.
    [Fact]
    public void DefRewardAlertShowsTemplateBread()
    {
        // The template item is shared by every test, so its value is saved and put back in
        // finally.
        MineCommonTplItem common = TPLManager.instance.mineCommonTplItem[0];
        int was = common.atkEnergyRecovery;
        try
        {
            common.atkEnergyRecovery = 3;
            Open();
            TestHost.Click("TreasurePanel/btnRecord");
            TestHost.Click("DefRecordItem0/btnGet");
            Assert.Equal("3", Text("TreasureDefRewardAlert/txtBreadNum"));
            TestHost.Click("TreasureDefRewardAlert/btnConfirm");
            // The seed leaves 6 of 10 bread, so claiming 3 gives 9/10.
            Assert.Equal("9/10", Text("TreasurePanel/CommonPanel/BreadObj/txtBreadNum"));
        }
        finally { common.atkEnergyRecovery = was; }
    }
}
