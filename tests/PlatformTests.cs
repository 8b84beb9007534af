// The Facebook bind, app events and platform table from the start.
using System;
using System.IO;
using Basic.Managers;
using Xunit;

public class PlatformTests
{
    /// <summary>
    /// The view's root path and the bind button inside it, as the Player's click command addresses
    /// them.
    /// </summary>
    const string VIEW = "FacebookBind", BTN = "FacebookBind/BtnFacebookBind/BtnBind";

    /// <summary>
    /// The button label shows the "Binded" text while the prefs flag is 0 and the "unBind" text
    /// while it is 1, as the assertions below check.
    /// </summary>
    static string Label() { return TestHost.Find<UILabel>("FacebookBind/BtnFacebookBind/Label").text; }

    static void Open() { TestHost.Notify(GameEvent.UI.SHOW_FACEBOOK_BIND); Assert.NotNull(TestHost.Find(VIEW)); }

    /// <summary>
    /// Clears the log so only this click's hint can match, uses the hint key as the failure
    /// message, then settles so the server reply is handled; the view is closed either way.
    /// </summary>
    static void ClickBind(string hintKey)
    {
        TestHost.ClearLog();
        TestHost.Click(BTN);
        Assert.True(TestHost.Logged("[hint] " + OTManager.Get(hintKey)), hintKey);
        TestHost.Settle();
        Assert.Null(TestHost.Find(VIEW));
    }

    // Binds and unbinds in one test: the bind server keeps the account's binding for the whole run.
    [Fact]
    public void BindThenUnbind_ErrorCodeLeavesPrefs()
    {
        TestHost.Boot();
        // A new file in a unique temp folder means fb_BINDED starts unset, whatever an earlier run
        // left behind.
        GamePrefs.FilePath = Path.Combine(Path.GetTempPath(), "plat_" + Guid.NewGuid().ToString("N"), "gameprefs.txt");
        GamePrefs.Load();
        PlatformSDK.fbUserId = "fb_bind_unbind";
        Open();
        Assert.Equal(OTManager.Get("Binded"), Label());
        // First bind: hint 6600000, flag 1, the account records the id, and the bind server's last
        // message is bindMsg 1 with that user id.
        ClickBind("6600000");
        Assert.Equal(1, GamePrefs.GetInt("fb_BINDED"));
        Assert.Equal("fb_bind_unbind", AccountManager.instance.BindedUserId);
        Assert.Equal((1, "fb_bind_unbind"), (Servers.Program.game.lastBind.bindMsg, Servers.Program.game.lastBind.BindUserId));

        GamePrefs.SetInt("fb_BINDED", 0);       // prefs lost, the server still holds the binding
        Open();
        // Binding again while the server already holds the binding gives hint 6600002 and leaves
        // the flag at 0.
        ClickBind("6600002");
        Assert.Equal(0, GamePrefs.GetInt("fb_BINDED"));

        GamePrefs.SetInt("fb_BINDED", 1);
        Open();
        Assert.Equal(OTManager.Get("unBind"), Label());
        // With the flag at 1 the button unbinds: hint 6600005, flag back to 0, server bindMsg 2.
        ClickBind("6600005");
        Assert.Equal(0, GamePrefs.GetInt("fb_BINDED"));
        Assert.Equal(2, Servers.Program.game.lastBind.bindMsg);
        Open();
        Assert.Equal(OTManager.Get("Binded"), Label());
        // Hides the view so later tests start without it.
        TestHost.Notify(GameEvent.UI.HIDE_FACEBOOK_BIND);
    }

    /// <summary>
    /// Sends eight event strings through the mediator and counts the "[fb] " lines logged since the
    /// log was cleared.
    /// </summary>
    static int SendAllEvents()
    {
        TestHost.ClearLog();
        foreach (string e in new[] { "level", "activate", "registration", "tutorial", "rate 5", "achievement 3 pvp first", "spent 40", "purchase 4.99" })
            TestHost.Notify(FaceBookAppEventMediator.FB_APP_EVENT, e);
        return Array.FindAll(TestHost.Log, l => l.Contains("[fb] ")).Length;
    }

    [Fact]
    public void AppEventsForEnglishEntryNoneForJapanese()
    {
        TestHost.Boot();
        // LANGUAGE is one global shared by every test in the process, so it is put back in finally
        // even if an assertion fails.
        Language keep = GameConfig.LANGUAGE;
        try
        {
            Assert.Equal(Language.EN_US, GameConfig.LANGUAGE);
            // One "[fb]" line per event in English; "spent 40" is checked on its own because its
            // line also carries the amount and content type.
            Assert.Equal(8, SendAllEvents());
            foreach (string e in new[] { "fb_mobile_level_achieved", "fb_mobile_activate_app", "fb_mobile_complete_registration",
                "fb_mobile_tutorial_completion", "fb_mobile_rate", "fb_mobile_achievement_unlocked", "fb_mobile_purchase" })
                Assert.True(TestHost.Logged("[fb] " + e), e);
            Assert.True(TestHost.Logged("[fb] fb_mobile_spent_credits 40 fb_content_type=Diamond"));
            GameConfig.LANGUAGE = Language.JA;
            Assert.Equal(0, SendAllEvents());
        }
        finally { GameConfig.LANGUAGE = keep; }
    }

    [Fact]
    public void PlatformEntryPickedBySetting()
    {
        TestHost.Boot();
        Assert.Equal(PlatformDataEnum.lorvara_facebook_android_release, GameConfig.platformData.id);
        Assert.Equal("127.0.0.1", GameConfig.IP);
        var ports = (GameConfig.GAMEPORT, GameConfig.BINDPORT, GameConfig.HOST); // TestHost may have moved them
        string f = Path.Combine(Path.GetTempPath(), "plat_" + Guid.NewGuid().ToString("N") + ".json");
        try
        {
            // The file names a different platform entry and gives its own ip, game port and CDN
            // host.
            File.WriteAllText(f, "{\"platformId\":\"dorvevia_russia_android_release\",\"ip\":\"127.0.0.1\",\"gamePort\":7400,\"cdnHost\":\"http://127.0.0.1:7401/\"}");
            GameConfig.Load(f);
            Assert.Equal((Language.RU_RU, (long)PlatformDataEnum.dorvevia_russia_android_release, 7304),
                (GameConfig.LANGUAGE, GameConfig.PLATFORM_GAMEID, GameConfig.BINDPORT));    // from the entry
            Assert.Equal(("127.0.0.1", 7400, "http://127.0.0.1:7401/"), (GameConfig.IP, GameConfig.GAMEPORT, GameConfig.HOST)); // from the setting
        }
        finally
        {
            // Load() brings back the default settings but also their ports, so the ports TestHost
            // may have moved are restored after it.
            GameConfig.Load();
            (GameConfig.GAMEPORT, GameConfig.BINDPORT, GameConfig.HOST) = ports;
            File.Delete(f);
        }
    }
}
