/*
 * Declares command numbers with their reply types, plus the plain classes that carry request and
 * reply fields. Dispatch finds a frame's Cmd attribute and decodes the body into the attribute's
 * second argument. These field layouts must therefore match what the server sends, and listeners
 * receive that type.
 */
using Basic.Net.Protocol;
using Basic.Net.Stream.Utility;
using NetProtocol;
namespace NetProtocol {
    /// <summary>
    /// Listeners for 10001 receive a single Get_player_infoDown.
    /// </summary>
    [Cmd(10001, typeof(Get_player_infoDown), "获取玩家信息", true)]
    public class Get_player_infoCmd : Basic.Net.Protocol.Command {
    }

    public class Get_player_infoDown {
        public long playerId;
        public string playerName;
        public int playerLevel;
        public int playerIcon;
        public int playerIconFrame;
        public byte playerVipLevel;
    }

    [Cmd(10002, null, "绑定账号通知", true)]
    public class SendBindMsgCmd : Basic.Net.Protocol.Command {
    }

    public class SendBindMsgUp {
        public byte bindMsg; //1绑定 2解绑
        public long BindPlatform;
        public string BindUserId;
    }

    /// <summary>
    /// The reply decodes as an array, so a listener for 30013 must take Get_guild_memberDown[] as
    /// its second parameter.
    /// </summary>
    [Cmd(30013, typeof(Get_guild_memberDown[]), "获取公会成员", true)]
    public class Get_guild_memberCmd : Basic.Net.Protocol.Command {
    }

    public class Get_guild_memberUp {
        public long guild_id;
    }

    public class Get_guild_memberDown {
        public byte office; //职位
        public long player_id;
        public string player_name;
        public int player_lv;
        public int player_power;
        public int player_icon;
        public int player_vip;
        public int player_frame;
        public int guild_active; //活跃度
    }

    [Cmd(28001, null, "发送聊天消息", true)]
    public class Send_msg_updateCmd : Basic.Net.Protocol.Command {
    }

    public class Send_msg_updateUp {
        public byte type;
        public byte subtype;
        public string content;
        public string name;
        public int level;
        public int icon;
        public long fightId;
        public long[] playerList;
    }

    public class GoodsSpec {
        public int num;
    }

    public class EnemyHeroList {
        public int heroTplId;
        public int heroLevel;
        public int heroGrade;
        public int heroStar;
        public int heroCurrentHp; //0阵亡 -1满血
        public int heroMaxHp;
    }

    public class Hero_skills {
    }

    public class Hero_equips {
        public byte hero_equip_pos; //1..6
        public int hero_equip_id;
        public int hero_ench_exp;
    }

    public class WinPlayerList {
    }

    public class LostPlayerList {
    }

    public class SpecialData {
    }

    public class Request_fight_dataDown {
    }
}
