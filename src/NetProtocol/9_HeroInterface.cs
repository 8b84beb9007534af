/*
 * Declares hero protocol messages: hero lists and updates, team setup, advancement, evolution,
 * skill points, stamina and a busy-hero query. Each command is an empty Command subclass whose Cmd
 * attribute holds an id in the 64000 range, a type or null, a text and a boolean. That boolean is
 * false for 64004, 64005 and 64009 and true for every other command here. Update_heroDown is also
 * reused by the treasure fight reply for mercenaries.
 */
using Basic.Net.Protocol;
using Basic.Net.Stream.Utility;
using NetProtocol;
namespace NetProtocol
    {
    [Cmd(64013, typeof(Get_heroDown),"update", true)]
    public class Get_heroCmd : Basic.Net.Protocol.Command {
    }
    
    public class Get_heroUp {
        public int id; //id=1查获取hero信息的
    }
    
    public class Get_heroDown {
        public int[] id;
    }

    /// <summary>
    /// The reply is an array, so one message can update several heroes. Each is an Update_heroDown
    /// with nested skill and equipment slot arrays.
    /// </summary>
    [Cmd(64001, typeof(Update_heroDown[]),"更新英雄", true)]
    public class Update_heroCmd : Basic.Net.Protocol.Command {
    }


    /// <summary>
    /// level is a byte, so it ranges from 0 to 255, while star_level and tone are ints. soul_sum is
    /// a short, so the recorded total cannot exceed 32767.
    /// </summary>
    public class Update_heroDown {
        public long player_id;
        public int pet_id; //宠物id
        public int tone; //宠物品质 品质
        public int star_level; //宠物星级
        public byte level; //等级
        public int exprience; //当前经验
        public Skill_sum[] skill_sum;
        public Equipment_sum[] equipment_sum;
        public int fighting;
        public short soul_sum; //已经投入进阶的总灵魂碎片数量
    }

    /// <summary>
    /// Skill_sum and Equipment_sum both key their entries by a byte pos, so a slot number falls
    /// between 0 and 255.
    /// </summary>
    public class Skill_sum {
        public byte pos; //pos
        public int id; //技能id
    }

    public class Equipment_sum {
        public byte pos; //pos
        public int id; //装备id
        public int enchantExp; //炼化经验
    }

    [Cmd(64004, null, "更新TEAM", false)]
    public class Update_teamCmd : Basic.Net.Protocol.Command {
    }
    
    public class Update_teamUp {
        public int team_power; //战力
        public int[] hero_id; //宠物id
    }
    
    [Cmd(64005, typeof(Get_teamDown), "get_hero_team", false)]
    public class Get_teamCmd : Basic.Net.Protocol.Command {
    }

    public class Get_teamDown {
        public byte team_id; //队伍ID
        public int[] hero_id; //宠物ID
    }

    /// <summary>
    /// The request ApplyForAdvanceUp carries only an id. The reply adds the per-item costs for that
    /// hero in good_info.
    /// </summary>
    [Cmd(64010, typeof(Advance_Good_Info), "进阶", true)]
    public class Advance_Good_InfoCmd : Basic.Net.Protocol.Command {
    }
    public class ApplyForAdvanceUp{
        public int id;
    }

    public class Advance_Good_Info {
        public int id; //英雄ID
        public Good_Info[] good_info;
    }

    public class Good_Info {
        public int good_id; //物品id
        public int good_num; //消耗物品数量
    }

    /// <summary>
    /// Names ApplyForEvolution, which holds only a hero id, as its type.
    /// </summary>
    [Cmd(64011, typeof(ApplyForEvolution), "进化", true)]
    public class ApplyForEvolutionCmd : Basic.Net.Protocol.Command {
    }

    public class ApplyForEvolution {
        public int id; //英雄ID
    }

    [Cmd(64012, typeof(Update_timeDown), "更新时间", true)]
    public class Update_timeCmd : Basic.Net.Protocol.Command {
    }

    public class Update_timeDown {
        //历史解锁过的技能点
        public int point;
        //剩余恢复时间
        public int time;
        //已经购买次数
        public int buyTimes;
    }

    [Cmd(64009, null, "更新技能点", false)]
    public class Update_SkillCmd : Basic.Net.Protocol.Command {
    }

    public class Update_SkillUp {
        public int id; //id
        public byte index; //index
    }



    /// <summary>
    /// Update_SkillUp names a single index, whereas this class carries several index and count
    /// pairs for one id. count is a byte, so each entry allows at most 255.
    /// </summary>
    public class Update_SkillUp2 {
        public int id;
        public Upload_SkillUpItem[] skills;
    }

    public class Upload_SkillUpItem {
        public byte index;
        public byte count;
    }

    [Cmd(64015, typeof(Update_BuyDown), "发送购买技能点", true)]
    public class Update_BuyCmd : Basic.Net.Protocol.Command {
    }

    public class Update_BuyDown {
        public int points;
        public int times;
    }

    [Cmd(64016, typeof(UpdatePhysicalStrength), "更新体力", true)]
    public class UpdatePhysicalStrengthCmd : Basic.Net.Protocol.Command {
    }
    
    public class UpdatePhysicalStrength {
        public int physicalStrength;
        public int lastUpdateTime;
    }
    
    /// <summary>
    /// Names the same UpdatePhysicalStrength type as 64016, so both commands report the current
    /// value and lastUpdateTime in the same shape.
    /// </summary>
    [Cmd(64017, typeof(UpdatePhysicalStrength), "扣除体力", true)]
    public class SubtractPhysicalStrengthCmd : Basic.Net.Protocol.Command {
    }
    
    /// <summary>
    /// The type named here is BusyArry, which wraps an array of BusyHeroStatus pairs, each a hero
    /// id with a byte status.
    /// </summary>
    [Cmd(64058, typeof(BusyArry), "获取所有繁忙英雄", true)]
    public class GetAllMineHero : Basic.Net.Protocol.Command {
    }
    
        public class BusyArry
        {
            public BusyHeroStatus[] status;
        }
        public class BusyHeroStatus
        {
            public int heroId;
            public byte status; //0空闲，1繁忙
        }
}
