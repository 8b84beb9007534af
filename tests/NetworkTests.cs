using System;
using Basic.Managers;
using Basic.Net.Protocol;
using Basic.Net.Stream.Utility;
using NetProtocol;
using Servers;
using Xunit;

public class NetworkTests
{
    public class Probe
    {
        public byte b; public short s; public int i; public long l; public float f; public bool ok;
        public string name; public string none; public int[] list; public Probe child; public Probe[] kids;
    }

    static T RoundTrip<T>(int cmd, object body)
    {
        CmdAttribute a = Command.Get(cmd);
        Assert.Equal(typeof(T), a.replyType);
        return (T)MessageCodec.Decode(a.replyType, MessageCodec.Encode(body, a.replyType));
    }

    [Fact]
    public void EveryScalarKindAndNestingRoundTrips()
    {
        var p = new Probe { b = 250, s = -7, i = 123456, l = 1L << 40, f = 1.5f, ok = true, name = "矿",
            list = new[] { 3, 1 }, child = new Probe { name = "c" }, kids = new[] { new Probe { i = 9 }, null } };
        var q = (Probe)MessageCodec.Decode(typeof(Probe), MessageCodec.Encode(p));
        Assert.Equal((250, -7, 123456, 1L << 40, 1.5f, true, "矿"), (q.b, q.s, q.i, q.l, q.f, q.ok, q.name));
        Assert.Null(q.none);
        Assert.Equal(new[] { 3, 1 }, q.list);
        Assert.Equal("c", q.child.name);
        Assert.Null(q.child.child);
        Assert.Empty(q.child.list);
        Assert.Equal(9, q.kids[0].i);
        Assert.Null(q.kids[1]);
    }

    [Fact]
    public void ReplyShapesRoundTripByTheirCmd()
    {
        var mine = RoundTrip<MineTreasureData>(39001, new MineTreasureData { energyBread = 5, mineDatas = new[] {
            new MineData { cfgId = 2, id = 77L, teamDatas = new[] { new MineTeamData { playerName = "a",
                heroIds = new[] { new EnemyHeroList { heroTplId = 11, heroCurrentHp = -1 } } } } } } });
        Assert.Equal(5, mine.energyBread);
        Assert.Equal(77L, mine.mineDatas[0].id);
        Assert.Equal(-1, mine.mineDatas[0].teamDatas[0].heroIds[0].heroCurrentHp);

        var goods = RoundTrip<GoodsSpec[]>(39013, new[] { new GoodsSpec { num = 40 }, new GoodsSpec { num = 2 } });
        Assert.Equal(new[] { 40, 2 }, Array.ConvertAll(goods, g => g.num));

        Assert.Equal(3, RoundTrip<int>(39003, 3));
        Assert.Equal(1L << 33, RoundTrip<long>(39011, 1L << 33));
        Assert.Null(Command.Get(28001).replyType);
        Assert.Empty(MessageCodec.Encode(null));
        Assert.Null(MessageCodec.Decode(null, new byte[0]));
    }

    [Fact]
    public void EveryCmdNumberMapsToItsOwnReplyType()
    {
        foreach (Type t in typeof(Command).Assembly.GetTypes())
        {
            var a = (CmdAttribute)Attribute.GetCustomAttribute(t, typeof(CmdAttribute));
            if (a != null) Assert.True(Command.Get(a.id).replyType == a.replyType, a.id + " is claimed twice (" + t.Name + ")");
        }
    }

    [Fact]
    public void StartFetchesThePlayerRecord()
    {
        TestHost.Boot();
        Assert.Equal((string)Program.game.Section("player")["playerName"], PlayerManager.me.playerName);
        Assert.Equal((int)Program.game.Section("player")["playerVipLevel"], PlayerManager.me.playerVipLevel);
    }

    [Fact]
    public void SendReachesServerAndReplyOrErrorReachesListener()
    {
        TestHost.Boot();
        int code = -99; Get_player_infoDown got = null;
        PtAction<Get_player_infoDown> h = (c, d) => { code = c; got = d; };
        ProtocolManager.AddListener(10001, h);
        ProtocolManager.Send(10001);
        TestHost.Settle();
        ProtocolManager.RemoveListener(10001, h);
        Assert.Equal(0, code);
        Assert.Equal(PlayerManager.me.playerName, got.playerName);

        // 没有处理者的命令得到错误码，监听照样收到
        int err = 0;
        PtAction<GetFlashCardDaysDown> e = (c, d) => err = c;
        ProtocolManager.AddListener(36000, e);
        ProtocolManager.Send(36000);
        TestHost.Settle();
        ProtocolManager.RemoveListener(36000, e);
        Assert.Equal(GameServer.ERR_UNKNOWN, err);
    }

    [Fact]
    public void BindNoticeReachesServer()
    {
        TestHost.Boot();
        ProtocolManager.Send((short)Basic.Protocols.PROTOCOL.B_HTTP_BIND, new SendBindMsgUp { bindMsg = 2, BindPlatform = 5, BindUserId = "fb9" });
        TestHost.Settle();
        Assert.Equal((2, 5L, "fb9"), (Program.game.lastBind.bindMsg, Program.game.lastBind.BindPlatform, Program.game.lastBind.BindUserId));
    }

    [Fact]
    public void HandlerFailAnswersItsCode()
    {
        TestHost.Boot();
        byte[] reply;
        Program.game.On(36001, () => throw new GameServer.Fail(7));
        Assert.Equal(7, Program.game.Handle(36001, new byte[0], out reply));
        Assert.Empty(reply);
    }
}
