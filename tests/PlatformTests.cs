// Jobs 22-24 (Facebook bind, app events, platform table) from the start, plus the bind server's rules.
using System;
using System.IO;
using System.Reflection;
using Basic.Managers;
using Xunit;

public class PlatformTests
{
    const string VIEW = "FacebookBind", BTN = "FacebookBind/BtnFacebookBind/BtnBind";

    static void Fresh(string fbUser)
    {
        TestHost.Boot();
        GamePrefs.FilePath = Path.Combine(Path.GetTempPath(), "plat_" + Guid.NewGuid().ToString("N"), "gameprefs.txt");
        GamePrefs.Load();
        PlatformSDK.fbUserId = fbUser;
        PlatformSDK.userInfo = null;
    }

    static string Label() { return TestHost.Find<UILabel>("FacebookBind/BtnFacebookBind/Label").text; }

    static void Open() { TestHost.Notify(GameEvent.UI.SHOW_FACEBOOK_BIND); Assert.NotNull(TestHost.Find(VIEW)); }

    static void ClickBind(string hintKey)
    {
        TestHost.ClearLog();
        TestHost.Click(BTN);
        Assert.True(TestHost.Logged("[hint] " + OTManager.Get(hintKey)), hintKey);
        TestHost.Settle();
        Assert.Null(TestHost.Find(VIEW));
    }

    [Fact]
    public void BindThenUnbind()
    {
        Fresh("fb_bind_unbind");
        Open();
        Assert.Equal(OTManager.Get("Binded"), Label());
        ClickBind("6600000");
        Assert.Equal(1, GamePrefs.GetInt("fb_BINDED"));
        Assert.Equal("fb_bind_unbind", AccountManager.instance.BindedUserId);
        Assert.Equal(1, Servers.Program.game.lastBind.bindMsg);
        Assert.Equal("fb_bind_unbind", Servers.Program.game.lastBind.BindUserId);

        Open();
        Assert.Equal(OTManager.Get("unBind"), Label());
        ClickBind("6600005");
        Assert.Equal(0, GamePrefs.GetInt("fb_BINDED"));
        Assert.Equal(2, Servers.Program.game.lastBind.bindMsg);
        Open();
        Assert.Equal(OTManager.Get("Binded"), Label());
        TestHost.Notify(GameEvent.UI.HIDE_FACEBOOK_BIND);
    }

    [Fact]
    public void SecondBindAndForeignFacebookAndStrayUnbindGetTheirCodes()
    {
        Fresh("fb_second");
        Open();
        ClickBind("6600000");
        GamePrefs.SetInt("fb_BINDED", 0);       // prefs lost, server still holds the binding
        Open();
        ClickBind("6600002");
        Assert.Equal(0, GamePrefs.GetInt("fb_BINDED"));

        GamePrefs.SetInt("fb_BINDED", 1);       // unbind with another Facebook user than the bound one
        PlatformSDK.fbUserId = "fb_other";
        Open();
        ClickBind("6600004");
        Assert.Equal(1, GamePrefs.GetInt("fb_BINDED"));
        PlatformSDK.fbUserId = "fb_second";     // clean up the server's record
        Open();
        ClickBind("6600005");
    }

    [Fact]
    public void BadOrStaleFlagGets6600001()
    {
        Fresh("fb_flag");
        Open();
        var bind = TestHost.Find<FacebookBind>(VIEW);
        var t = typeof(FacebookBind);
        string url = (string)t.GetMethod("GetFullPath", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bind, new object[] { "bind_account" });
        int i = url.IndexOf("&flag=") + 6;
        string tampered = url.Substring(0, i) + "0" + url.Substring(i + 1);
        TestHost.ClearLog();
        t.GetMethod("HttpGet", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bind, new object[] { tampered });
        Assert.True(TestHost.Logged("[hint] " + OTManager.Get("6600001")));
        Assert.Equal(0, GamePrefs.GetInt("fb_BINDED"));

        var q = System.Web.HttpUtility.ParseQueryString(new Uri(url).Query);
        Func<string, long, string, int> ask = (path, ago, param) =>
        {
            string time = (long.Parse(q["time"]) - ago).ToString();
            string flag = MD5Util.Encrypt(time + param + q["platform"] + q["server_id"] + Servers.BindServer.MERCHANT_CODE, true);
            return Servers.Program.bind.Answer(path, time, flag, param, q["server_id"], q["platform"]);
        };
        string other = q["params"].Replace("\"userId\":\"", "\"userId\":\"9");
        Assert.Equal(6600001, ask("bind_account", 3600, q["params"]));
        Assert.Equal(6600000, ask("bind_account", 0, q["params"]));
        Assert.Equal(6600003, ask("bind_account", 0, other));     // that Facebook user is taken
        Assert.Equal(6600004, ask("unbind_account", 0, other));
        Assert.Equal(6600005, ask("unbind_account", 0, q["params"]));
        TestHost.Notify(GameEvent.UI.HIDE_FACEBOOK_BIND);
    }

    static readonly string[] Events = { "fb_mobile_level_achieved", "fb_mobile_activate_app", "fb_mobile_complete_registration",
        "fb_mobile_tutorial_completion", "fb_mobile_rate", "fb_mobile_achievement_unlocked", "fb_mobile_spent_credits", "fb_mobile_purchase" };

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
        Language keep = GameConfig.LANGUAGE;
        try
        {
            Assert.Equal(Language.EN_US, GameConfig.LANGUAGE);
            Assert.Equal(8, SendAllEvents());
            foreach (string e in Events) Assert.True(TestHost.Logged("[fb] " + e), e);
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
        Assert.Equal(7304, GameConfig.BINDPORT);
        Assert.Equal("127.0.0.1", GameConfig.IP);
        string dir = Path.Combine(Path.GetTempPath(), "plat_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string f = Path.Combine(dir, "settings.json");
        try
        {
            File.WriteAllText(f, "{\"platformId\":\"dorvevia_russia_android_release\",\"ip\":\"127.0.0.1\",\"gamePort\":7400,\"cdnHost\":\"http://127.0.0.1:7401/\"}");
            GameConfig.Load(f);
            Assert.Equal(Language.RU_RU, GameConfig.LANGUAGE);
            Assert.Equal((long)PlatformDataEnum.dorvevia_russia_android_release, GameConfig.PLATFORM_GAMEID);
            Assert.Equal(GameConfig.platformData.bindPort, GameConfig.BINDPORT);
            Assert.Equal("127.0.0.1", GameConfig.IP);
            Assert.Equal(7400, GameConfig.GAMEPORT);
            Assert.Equal("http://127.0.0.1:7401/", GameConfig.HOST);
            File.WriteAllText(f, "{\"platformId\":\"no_such_entry\",\"ip\":\"127.0.0.1\",\"gamePort\":1,\"cdnHost\":\"\"}");
            Assert.ThrowsAny<ArgumentException>(() => GameConfig.Load(f));
        }
        finally { GameConfig.Load(); }
    }
}
