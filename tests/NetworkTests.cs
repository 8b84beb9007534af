// The network: each Cmd number's reply type, and ProtocolManager from send to listener.
using System;
using Basic.Managers;
using Basic.Net.Protocol;
using Basic.Net.Stream.Utility;
using NetProtocol;
using Servers;
using Xunit;

/// <summary>
/// Command.Get(a.id) holds one entry per id, so when two types claim one id with different reply
/// types, the one Get does not return fails here and its type name appears in the message.
/// </summary>
public class NetworkTests
{
    /// <summary>
    /// Checks that the command's declared reply type is T, then encodes the body as that type and
    /// decodes it back, so a value that comes back intact shows the codec handles that shape under
    /// that number.
    /// </summary>
    static T RoundTrip<T>(int cmd, object body)
    {
        CmdAttribute a = Command.Get(cmd);
        Assert.Equal(typeof(T), a.replyType);
        return (T)MessageCodec.Decode(a.replyType, MessageCodec.Encode(body, a.replyType));
    }

    // Every number is claimed once, and a reply of each shape (class, array, bare int/long, none) decodes by it.
    [Fact]
    public void EveryCmdMapsItsNumberToItsReplyShape()
    {
        foreach (Type t in typeof(Command).Assembly.GetTypes())
        {
            var a = (CmdAttribute)Attribute.GetCustomAttribute(t, typeof(CmdAttribute));
            if (a != null) Assert.True(Command.Get(a.id).replyType == a.replyType, a.id + " is claimed twice (" + t.Name + ")");
        }

        // The reply nests arrays three levels deep, and heroCurrentHp is -1 so a negative value
        // must survive the round trip as well.
        var mine = RoundTrip<MineTreasureData>(39001, new MineTreasureData { energyBread = 5, mineDatas = new[] {
            new MineData { cfgId = 2, id = 77L, teamDatas = new[] { new MineTeamData { playerName = "a",
                heroIds = new[] { new EnemyHeroList { heroTplId = 11, heroCurrentHp = -1 } } } } } } });
        Assert.Equal((5, 77L, -1), (mine.energyBread, mine.mineDatas[0].id, mine.mineDatas[0].teamDatas[0].heroIds[0].heroCurrentHp));
        var goods = RoundTrip<GoodsSpec[]>(39013, new[] { new GoodsSpec { num = 40 }, new GoodsSpec { num = 2 } });
        Assert.Equal(new[] { 40, 2 }, Array.ConvertAll(goods, g => g.num));
        Assert.Equal(3, RoundTrip<int>(39003, 3));
        // 1L << 33 is 8589934592, above the int range, so a reply cut to 32 bits would not compare
        // equal.
        Assert.Equal(1L << 33, RoundTrip<long>(39011, 1L << 33));
        // A command with no reply type maps to null, and decoding with a null type and empty bytes
        // gives null instead of throwing.
        Assert.Null(Command.Get(28001).replyType);
        Assert.Null(MessageCodec.Decode(null, new byte[0]));
    }

    [Fact]
    public void SendReachesServerAndReplyOrErrorReachesListener()
    {
        TestHost.Boot();
        Assert.Equal((string)Program.game.Section("player")["playerName"], PlayerManager.me.playerName); // fetched at the start
        // code starts at -99 so a listener that never ran cannot pass for the success code 0
        // checked below.
        int code = -99; Get_player_infoDown got = null;
        PtAction<Get_player_infoDown> h = (c, d) => { code = c; got = d; };
        ProtocolManager.AddListener(10001, h);
        ProtocolManager.Send(10001);
        TestHost.Settle();
        // The listener is removed after Settle has delivered the reply, so later sends of 10001 in
        // this process no longer write these locals.
        ProtocolManager.RemoveListener(10001, h);
        Assert.Equal(0, code);
        Assert.Equal(PlayerManager.me.playerName, got.playerName);

        // 没有处理者的命令得到错误码，监听照样收到
        int err = 0;
        // err starts at 0, the code the success case returns, so the assertion only holds if this
        // listener ran with the server's error code.
        PtAction<GetFlashCardDaysDown> e = (c, d) => err = c;
        ProtocolManager.AddListener(36000, e);
        ProtocolManager.Send(36000);
        TestHost.Settle();
        ProtocolManager.RemoveListener(36000, e);
        Assert.Equal(GameServer.ERR_UNKNOWN, err);
    }
}
