using System.Collections.Generic;
using Basic.Managers;
using Basic.Net.Protocol;
using NetProtocol;

/// <summary>
/// 公会: the player's guild and its members (30013). Each member is a row
/// [office, player_id, player_name, player_lv, player_power, player_icon, player_vip, player_frame, guild_active];
/// each reply sends GUILD_UPDATE_MEMBERS (EventManager, this object).
/// </summary>
public class GuildManager
{
    public class OneselfData { public long guildId; }

    static GuildManager _instance;
    public static GuildManager instance { get { return _instance ?? (_instance = new GuildManager()); } }

    public OneselfData oneselfData = new OneselfData();
    public List<object[]> MemberData = new List<object[]>();
    public bool isHaveGuild { get { return oneselfData.guildId != 0; } }

    GuildManager()
    {
        ProtocolManager.AddListener<PtAction<Get_guild_infoDown>>(30001, _OnGuild);
        ProtocolManager.AddListener<PtAction<Get_guild_memberDown[]>>(30013, _OnMembers);
    }

    /// <summary>Start data: the player's own guild (30001).</summary>
    public void Fetch() { ProtocolManager.Send(30001); }

    void _OnGuild(int errCode, Get_guild_infoDown data)
    {
        if (errCode == 0) oneselfData.guildId = data.guild_id;
    }

    public object[] MemberInfo(long playerId)
    {
        return MemberData.Find(m => (long)m[1] == playerId);
    }

    void _OnMembers(int errCode, Get_guild_memberDown[] members)
    {
        if (errCode != 0) return;
        MemberData.Clear();
        foreach (var m in members)
        {
            MemberData.Add(new object[] { m.office, m.player_id, m.player_name, m.player_lv, m.player_power, m.player_icon, m.player_vip, m.player_frame, m.guild_active });
        }
        EventManager.instance.DispatchEvent(this, "GUILD_UPDATE_MEMBERS");
    }
}

namespace NetProtocol
{
    /// <summary>The player's own guild (guild_id 0: none); the start data of the guild part.</summary>
    [Basic.Net.Protocol.Cmd(30001, typeof(Get_guild_infoDown), "获取自己的公会", true)]
    public class Get_guild_infoCmd : Basic.Net.Protocol.Command { }

    public class Get_guild_infoDown
    {
        public long guild_id;
    }
}
