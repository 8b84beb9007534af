// The town, download gift and item info from the start, plus the rules behind them.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class TownTests
{
    /// <summary>
    /// Boots, reopens the town if an earlier test closed or destroyed it, and fails at once if it
    /// still cannot be found.
    /// </summary>
    static WebTownUI Town()
    {
        TestHost.Boot();
        if (TestHost.Find("WebTownUI") == null) TestHost.Notify(TownMediator.SHOW_TOWNUI);
        var t = TestHost.Find<WebTownUI>("WebTownUI");
        Assert.NotNull(t);
        return t;
    }

    /// <summary>
    /// A unique temp prefs file starts empty, and a new VersionHelper drops any download state held
    /// by the instance an earlier test used.
    /// </summary>
    static void FreshPrefs()
    {
        string dir = Path.Combine(Path.GetTempPath(), "town_" + Guid.NewGuid().ToString("N"));
        GamePrefs.FilePath = Path.Combine(dir, "gameprefs.txt");
        GamePrefs.Load();
        VersionHelper.instance = new VersionHelper();
    }

    /// <summary>
    /// Sets task 10000's status in the server's own list, then has TaskProxy request the tasks
    /// again and settles so the client holds the new status.
    /// </summary>
    static void ResetTasks(int status10000)
    {
        Servers.Program.game.tasks.Find(t => t.id == 10000).status = status10000;
        ((TaskProxy)PureMVC.Patterns.Facade.Instance.RetrieveProxy(TaskProxy.NAME)).RequestTasks();
        TestHost.Settle();
    }

    /// <summary>
    /// A path counts as shown when Find returns an object for it.
    /// </summary>
    static bool Active(string path) { return TestHost.Find(path) != null; }

    [Fact]
    public void TownButtonsSendTheirNotifications()
    {
        Town();
        // Each pair is a button under the town and the notification text its click must log.
        foreach (var (btn, note) in new[] { ("bottom/btnHero", "SHOW_HERO_PANEL"), ("bottom/btnBackPack", "SHOW_BACKPACK"),
            ("bottom/btnTask", "SHOW_TASK_PANEL 2"), ("center/btnActivity", "SHOW_TASK_PANEL 1"), ("top/btnMail", "SHOW_MAIL_PANEL"),
            ("top/btnSystemSeting", "SHOW_SYSTEM_SETING") })
        {
            // Cleared per button so a notification logged by an earlier button cannot satisfy this
            // one.
            TestHost.ClearLog();
            TestHost.Click("WebTownUI/" + btn);
            Assert.True(TestHost.Logged("[notify] " + note), btn);
        }
    }

    [Fact]
    public void RedMarkersFollowTheManagers()
    {
        Town();
        ResetTasks(1);
        TestHost.Notify(GameEvent.UI.UPDATE_TOWN_PLAYINFO);
        Assert.True(Active("btnTask/goShowTask"));         // task 10000 done, not claimed
        Assert.True(Active("btnActivity/goShowActivity")); // activity task 20001
        Assert.True(Active("sign/goShowSign"));            // activity 2000 claimable
        Assert.True(Active("btnActivity/shineShow"));      // activity 1000 present
        // 35001 replaces the whole list (activity 1000 ended), 35002 only updates the activities it carries
        var acts = Servers.Program.game.activities;
        var a1000 = acts.Find(a => a.id == 1000);
        acts.Remove(a1000);
        // With 1000 removed, the full list in 35001 turns the shine off and leaves the activity
        // marker on.
        Basic.Managers.ProtocolManager.Send(35001);
        TestHost.Settle();
        Assert.False(Active("btnActivity/shineShow"));
        Assert.True(Active("btnActivity/activityShow"));
        // 2000 is set to status 2 and 1000 is put back; 35002 then clears the activity marker and
        // brings back the shine, and sign-in is not left operating.
        acts.Find(a => a.id == 2000).status = 2;
        acts.Add(a1000);
        Basic.Managers.ProtocolManager.Send(35002);
        TestHost.Settle();
        Assert.False(Active("btnActivity/activityShow"));
        Assert.True(Active("btnActivity/shineShow"));
        Assert.False(SignInManager.instance.isOperate);
        // 2000 returns to status 1 and a full list is sent again before the town is rebuilt.
        acts.Find(a => a.id == 2000).status = 1;
        Basic.Managers.ProtocolManager.Send(35001);
        TestHost.Settle();
        UnityEngine.Object.DestroyImmediate(Town().gameObject); // a newly opened town shows the claimable activity too
        Town();
        Assert.True(Active("btnActivity/activityShow"));
    }

    [Fact]
    public void SoundToggleChangesSpriteAndSurvivesRestart()
    {
        // Fresh prefs first, so no music key exists when the town re-reads them.
        FreshPrefs();
        var town = Town();
        TestHost.Notify(TownMediator.BACK_TO_TOWN); // re-reads prefs: no key = on
        Assert.Equal("playerinfo_button_sound_on_1", town.m_spSound.spriteName);
        TestHost.Click("top/btnSound");
        Assert.Equal("playerinfo_button_sound_off_1", town.m_spSound.spriteName);
        Assert.False(Audio.sfxActive);
        GamePrefs.Load(); // restart: prefs come back from the file
        Assert.Equal(0, GamePrefs.GetInt("music_active"));
        UnityEngine.Object.DestroyImmediate(town); // its dispose unhooks every button, first recharge too
        // The true argument includes inactive children, so hidden buttons are checked too.
        Assert.All(town.GetComponentsInChildren<UIEventListener>(true), l => Assert.Null(l.onClick));
        // DestroyImmediate(town) removed only the component; the object is destroyed here so
        // SHOW_TOWNUI builds a new town.
        UnityEngine.Object.DestroyImmediate(town.gameObject);
        TestHost.Notify(TownMediator.SHOW_TOWNUI);
        town = Town();
        // The new town reads the off state back from the reloaded prefs.
        Assert.Equal("playerinfo_button_sound_off_1", town.m_spSound.spriteName);
        TestHost.Click("top/btnSound");
        Assert.True(Audio.musicActive);
    }

    [Fact]
    public void FirstRechargeHidesTheMenuUntilPopped()
    {
        var town = Town();
        TestHost.ClearLog();
        // The click both logs its notification and pushes a state that hides bottom, chat, the
        // effect and the horn but keeps center.
        TestHost.Click("center/firstRechargeBtn");
        Assert.True(TestHost.Logged("[notify] SHOW_FIRSTRECHARGE_PANEL"));
        Assert.False(Active("WebTownUI/bottom"));
        Assert.False(Active("WebTownUI/chat"));
        Assert.False(Active("firstRechargeBtn/firstRechargeFx") || Active("top/horn"));
        Assert.True(Active("WebTownUI/center"));
        TestHost.Notify(TownMediator.PUSH_TOWNUI_STATE, "Bar_Menu_DisableTask");
        Assert.True(Active("WebTownUI/bottom"));
        // Two states are now pushed, the click's and this one, and the depth is BASE_DEPTH plus
        // one DEPTH_STEP for each.
        Assert.Equal(TownUIBase.BASE_DEPTH + 2 * TownUIBase.DEPTH_STEP, town.GetComponent<UIPanel>().depth);
        // Popping once returns to the click's state, so bottom is hidden again.
        TestHost.Notify(TownMediator.POP_TOWNUI_STATE);
        Assert.False(Active("WebTownUI/bottom"));
        bool back = false;
        Action onBack = () => back = true;
        // The listener exists only around the last pop, so only that pop can set back.
        Basic.Managers.EventManager.AddListener("BACK_MAIN_SCENE", "BACK_MAIN_SCENE", onBack);
        TestHost.Notify(TownMediator.POP_TOWNUI_STATE);
        Basic.Managers.EventManager.RemoveListener("BACK_MAIN_SCENE", "BACK_MAIN_SCENE", onBack);
        Assert.True(Active("WebTownUI/bottom") && Active("WebTownUI/chat") && Active("WebTownUI/heroObject"));
        Assert.True(Active("top/horn")); // the horn shown before the first push comes back
        Assert.Equal(TownUIBase.BASE_DEPTH, town.GetComponent<UIPanel>().depth);
        // back is expected exactly when no panels remain open after the last pop.
        Assert.Equal(Panel.allPanels.Count == 0, back);
    }

    // Runs frames in real time until done (the download runs on other threads), handing on what the progress label shows.
    static void RunUntil(Func<bool> done, Action<string> seen = null)
    {
        // Real time is used because the download runs on other threads; after ten seconds the loop
        // stops and the assertions that follow fail instead of hanging.
        var clock = System.Diagnostics.Stopwatch.StartNew();
        while (!done() && clock.Elapsed.TotalSeconds < 10)
        {
            // A 0.05 s frame, then a 10 ms sleep so the download threads can make progress between
            // frames.
            Engine.Frame(0.05f);
            var txt = TestHost.Find<UILabel>("DownGiftPanel/txtProcess");
            if (txt != null && seen != null) seen(txt.text);
            System.Threading.Thread.Sleep(10);
        }
        TestHost.Settle();
    }

    [Fact]
    public void GiftDownloadsWithProgressThenClaimsTaskOnce()
    {
        FreshPrefs();
        Town();
        ResetTasks(1);
        TestHost.Notify(TownMediator.SHOW_DOWN_GIFT_PANEL);
        // Before any download the box is closed and the close button hidden.
        Assert.True(Active("DownGiftPanel/_goldBoxClose"));
        Assert.False(Active("DownGiftPanel/_btnClose"));
        TestHost.ClearLog();
        TestHost.Click("DownGiftPanel/_btnDownload");
        // The click starts the download at once.
        Assert.True(VersionHelper.instance.IsDownloading());
        var texts = new System.Collections.Generic.List<string>();
        RunUntil(() => !VersionHelper.instance.IsDownloading(), texts.Add);
        // At least one label must show a value strictly between 0 and 100, proving progress was
        // shown during the download and not just at its ends.
        Assert.Contains(texts, t => t.EndsWith(" %") && t != "0 %" && t != "100 %");
        Assert.True(Active("DownGiftPanel/_goldBoxOpen") && Active("DownGiftPanel/_btnClose"));
        Assert.False(Active("DownGiftPanel/progressBar"));
        Assert.True(TestHost.Logged("[hint] Exp +50"));
        // The claim sets task 10000 to TASK_HAS_RECP on the client and on the server alike.
        Assert.Equal((int)TaskStatus.TASK_HAS_RECP, TaskManager.instance.GetTaskEntity(10000).status);
        Assert.Equal((int)TaskStatus.TASK_HAS_RECP, Servers.Program.game.tasks.Find(t => t.id == 10000).status);
        TestHost.Click("DownGiftPanel/_btnClose");
        Assert.Null(TestHost.Find("DownGiftPanel"));

        // restart: the bundles are kept, so a later open finds the gift done and the task already claimed
        VersionHelper.instance = new VersionHelper();
        // The new VersionHelper still reports the gift finished, from the bundles kept on disk.
        Assert.True(VersionHelper.instance.IsFinishDownloadGift());
        TestHost.ClearLog();
        TestHost.Notify(TownMediator.SHOW_DOWN_GIFT_PANEL);
        Assert.True(Active("DownGiftPanel/_goldBoxOpen"));
        // Opening again only alerts that the reward was claimed; no Exp hint appears a second
        // time.
        Assert.True(TestHost.Logged("[alert] You have already claimed this reward."));
        Assert.False(TestHost.Logged("[hint] Exp"));
        // The alert is closed first so the click on Mask reaches the panel.
        TestHost.Click("GUI_Alert/btnOk");
        TestHost.Click("DownGiftPanel/Mask");
        Assert.Null(TestHost.Find("DownGiftPanel"));
        TestHost.Wait(Hint.duration + 0.1f); // the hint goes
    }

    [Fact]
    public void ReopenDuringDownloadFollowsItAndClaimsOnce()
    {
        FreshPrefs();
        Town();
        ResetTasks(1);
        TestHost.Notify(TownMediator.SHOW_DOWN_GIFT_PANEL);
        TestHost.ClearLog();
        TestHost.Click("DownGiftPanel/_btnDownload");
        // Closing through Mask while downloading removes the panel but leaves the download
        // running.
        TestHost.Click("DownGiftPanel/Mask");
        Assert.Null(TestHost.Find("DownGiftPanel"));
        TestHost.Notify(TownMediator.SHOW_DOWN_GIFT_PANEL);
        // Reopened during the download, the panel shows the progress bar again.
        Assert.True(Active("DownGiftPanel/progressBar"));
        RunUntil(() => !VersionHelper.instance.IsDownloading());
        Assert.True(Active("DownGiftPanel/_goldBoxOpen"));
        // Exactly one Exp hint although the panel was opened twice during the download.
        Assert.Single(TestHost.Log, l => l.Contains("[hint] Exp +50"));
        Assert.False(TestHost.Logged("[exception]"));
        TestHost.Click("DownGiftPanel/_btnClose");
        TestHost.Wait(Hint.duration + 0.1f);
    }

    [Fact]
    public void CdnDownGivesHintAndNoGift()
    {
        FreshPrefs();
        Town();
        string host = GameConfig.HOST;
        // Points the CDN at loopback port 1 inside try, so finally restores the real host for
        // later tests.
        GameConfig.HOST = "http://127.0.0.1:1/";
        try
        {
            TestHost.Notify(TownMediator.SHOW_DOWN_GIFT_PANEL);
            TestHost.ClearLog();
            TestHost.Click("DownGiftPanel/_btnDownload");
            Assert.True(TestHost.Logged("[hint] Download failed"));
            // After the failure nothing is downloading and the gift is not marked finished, so the
            // box stays closed.
            Assert.False(VersionHelper.instance.IsDownloading() || VersionHelper.instance.IsFinishDownloadGift());
            Assert.True(Active("DownGiftPanel/_goldBoxClose"));
            TestHost.Click("DownGiftPanel/Mask");
            TestHost.Wait(Hint.duration + 0.1f);
        }
        finally { GameConfig.HOST = host; }
    }

    [Fact]
    public void ItemInfoShowsType7PropertiesAndOthersDescription()
    {
        Town();
        // Item 7001 shows its name, its properties joined by a newline in place of a description,
        // its price and an icon named after its id.
        TestHost.Notify(TownMediator.SHOW_WIPE_REWARD_INFO, 7001);
        Assert.Equal("Iron Sword", TestHost.Find<UILabel>("WipeRewardInfo/bg/txtItemName").text);
        Assert.Equal("Attack +120\nArmor +45", TestHost.Find<UILabel>("WipeRewardInfo/bg/txtItemDes").text);
        Assert.Equal("120", TestHost.Find<UILabel>("WipeRewardInfo/bg/txtItemPrice").text);
        Assert.Equal("item_7001", TestHost.Find<UISprite>("WipeRewardInfo/bg/pngItemIcon").spriteName);
        TestHost.Click("WipeRewardInfo/Mask");
        Assert.Null(TestHost.Find("WipeRewardInfo"));

        // Item 3001 shows its description text and the imgPart marker on its icon.
        TestHost.Notify(TownMediator.SHOW_WIPE_REWARD_INFO, 3001);
        Assert.Equal("Collect 10 to summon the Knight.", TestHost.Find<UILabel>("WipeRewardInfo/bg/txtItemDes").text);
        Assert.True(Active("pngItemIcon/imgPart"));
        TestHost.Click("WipeRewardInfo/Mask");
        Assert.Null(TestHost.Find("WipeRewardInfo"));
    }
}
