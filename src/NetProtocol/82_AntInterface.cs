/*
 * Declares network protocol messages for tutorial progress, notices, push tokens, activities,
 * flash cards, a lottery, a zone profile query and a treasure mining and plundering mode. Each
 * command is an empty Command subclass whose Cmd attribute gives a numeric id, a type or null, a
 * text and a flag. The types named there are Down classes, other data classes, arrays or bare
 * primitives. No attribute names an Up class, so Up classes are tied to their commands only by a
 * shared name prefix. Several Down types nest arrays of other message classes, such as
 * My_bet_lists or MineTeamData.
 */
using Basic.Net.Protocol;
using Basic.Net.Stream.Utility;
using NetProtocol;
namespace NetProtocol{
public class System_noticeDown {
    public int notice_id;
    public string[] notice_params;
}

[Cmd(33001, typeof(Get_toturial_processDown), "get the process of toturial", true)]
public class Get_toturial_processCmd : Basic.Net.Protocol.Command {
}

public class Get_toturial_processDown {
    public int[] process; //进度
}

/// <summary>
/// Complete_toturialUp holds one int process. Cover_toturialUp and Get_toturial_processDown each
/// hold an int array.
/// </summary>
[Cmd(33002, null, "set the toturial's complition", true)]
public class Complete_toturialCmd : Basic.Net.Protocol.Command {
}

public class Complete_toturialUp {
    public int process; //进度
}

[Cmd(33003, null, "cover the toturial's complition", true)]
public class Cover_toturialCmd : Basic.Net.Protocol.Command {
}

public class Cover_toturialUp {
    public int[] process; //进度
}

[Cmd(34001, null, "消息推送", true)]
public class Information_push_serviceCmd : Basic.Net.Protocol.Command {
}

public class Information_push_serviceUp {
    public string token_id;
}

/// <summary>
/// The reply type is an array, so one message can carry several UpdateActivityDown entries, each
/// with its own id, status byte, progress and list of picked reward ids.
/// </summary>
[Cmd(35001, typeof(UpdateActivityDown[]), "Update New Activity", true)]
public class UpdateActivityCmd : Basic.Net.Protocol.Command {
}

public class UpdateActivityDown {
    public int id; //活动ID
    public byte status;//完成状态
    public int progress; //进度
    public int leftSeconds; //活动剩余时间
    public int[] pickedRewards; //已领列表-奖励ID
}

[Cmd(35003, typeof(ClaimActivityRewardsDown), "Claim Activity Rewards", true)]
public class ClaimActivityRewardsCmd : Basic.Net.Protocol.Command {
}

public class ClaimActivityRewardsUp {
    public int id; //活动ID
    public int progress; //进度
}

public class ClaimActivityRewardsDown {
    public byte result;//0成功
    public int activityId;
    public int proccess;
}

/// <summary>
/// This command is declared after 35003 but uses id 35002. It names the same UpdateActivityDown[]
/// type as UpdateActivityCmd, so both commands refer to one class.
/// </summary>
[Cmd(35002, typeof(UpdateActivityDown[]), "update new activity info", true)]
public class UpdateNewActivityCmd : Basic.Net.Protocol.Command {
}

[Cmd(36000, typeof(GetFlashCardDaysDown),"上线拉取闪卡天数", true)]
public class GetFlashCardDaysCmd : Basic.Net.Protocol.Command
{
}
public class GetFlashCardDaysDown
{
    public int day;    //距离开服的天数
}

[Cmd(36001, typeof(GetFlashCardInfoDown),"拉取具体闪卡信息",true)]
public class GetFlashCardInfoCmd : Basic.Net.Protocol.Command
{
}
public class GetFlashCardInfoDown
{
    public int id;   //容器
    public int LeftTime;  //倒计时时间
    public byte isPrayed;
}

[Cmd(36002, typeof(RecvFlashCardMsgDown), "领取或者购买闪卡", true)]
public class RecvFlashCardCmd : Basic.Net.Protocol.Command
{
}

public class RecvFlashCardMsgUp
{
    public int id;   //cfgId
    public byte type; //1--领取  2--花费钻石购买
}
public class RecvFlashCardMsgDown
{
    public int id;   //cfgId
}

[Cmd(36003, null, "祈福按钮", true)]
public class PrayFlashCardCmd : Basic.Net.Protocol.Command
{
}
public class PrayFlashCardUp
{
    public int id;
}

/// <summary>
/// The attribute gives no type. The body, Open_superlotteryUp, is a single isOpen byte.
/// </summary>
[Cmd(37004, null, "是否打开乐透奖池推送", true)]
public class Open_superlotteryCmd : Basic.Net.Protocol.Command {
};
public class Open_superlotteryUp {
    public byte isOpen;
}

[Cmd(37001, typeof(Get_superlottery_infoDown), "乐透面板信息更新", true)]
public class Get_superlottery_infoCmd : Basic.Net.Protocol.Command {
}
/// <summary>
/// my_bet_lists is an array of My_bet_lists, and each of those wraps one int array. One reply can
/// therefore hold several bets, each with several numbers, for example two bets of five numbers
/// each.
/// </summary>
public class Get_superlottery_infoDown {
    public My_bet_lists[] my_bet_lists; //我的投注号码
    public int all_bonus;   //奖池数额
    public byte canBuy;
};

/// <summary>
/// Wraps the numbers of one bet in an int array. Get_superlottery_infoDown,
/// Send_superlottery_betDown and Get_superlottery_resultDown all hold arrays of this class.
/// </summary>
public class My_bet_lists {
    public int[] bet_list;
};

[Cmd(37002, typeof(Get_superlottery_bonusDown), "推送乐透奖金总额", true)]
public class Get_superlottery_bonusCmd : Basic.Net.Protocol.Command {
}

public class Get_superlottery_bonusDown {
    public int all_bonus;   //奖池数额
};

[Cmd(37003, typeof(Send_superlottery_betDown), "发送乐透下注", true)]
public class Send_superlottery_betCmd : Basic.Net.Protocol.Command {
}

/// <summary>
/// The request carries only the numbers of the current bet as a flat int array. The reply returns
/// bets as My_bet_lists entries together with a canBuy byte.
/// </summary>
public class Send_superlottery_betUp {
    public int[] current_bet_list; //当前投注号码 
};

public class Send_superlottery_betDown {
    public My_bet_lists[] my_bet_lists; //我的投注号码
    public byte canBuy;
};

[Cmd(37000, typeof(Send_superlottery_stateDown), "查看大乐透当前状态", true)]
public class Send_superlottery_stateCmd : Basic.Net.Protocol.Command {
}

public class Send_superlottery_stateDown {
    public byte state; //大乐透状态
};

[Cmd(37005, typeof(Send_superlottery_is_closeDown), "查看大乐透是否开启", true)]
public class Send_superlottery_is_closeCmd : Basic.Net.Protocol.Command {
}

/// <summary>
/// Like Send_superlottery_stateDown, this class carries a single byte named state, but it belongs
/// to a different command, 37005 rather than 37000.
/// </summary>
public class Send_superlottery_is_closeDown {
    public byte state; //大乐透是否开启
};

[Cmd(37006, typeof(Get_superlottery_resultDown), "获取大乐透结果", true)]
public class Get_superlottery_resultCmd : Basic.Net.Protocol.Command {
}

public class Get_superlottery_resultDown {
    public byte canGetReward;
    public My_bet_lists[] my_bet_lists; //我的投注号码;  无投注就是空
    public int[] results; //开奖结果
    public int[] rewards; //我的领奖结果
};

[Cmd(37007, typeof(Get_superlottery_rewardDown), "获取大乐透奖励", true)]
public class Get_superlottery_rewardCmd : Basic.Net.Protocol.Command {
}

public class Get_superlottery_rewardDown {
    public byte result;//是否成功
    public int goodsId;
};


/// <summary>
/// The type named here has no Down suffix. PlayerQzoneData stores every status flag and the level
/// as a byte, and the name and figure URL as strings.
/// </summary>
[Cmd(38001, typeof(PlayerQzoneData), "获取黄钻信息", true)]
public class GetQzoneDataCmd : Basic.Net.Protocol.Command
{
}
public class PlayerQzoneData 
{
	public string nickname;
	public string figureurl;
	public byte is_yellow_vip;
	public byte is_yellow_year_vip;
	public byte yellow_vip_level;
	public byte is_yellow_high_vip;
	public byte is_novice;
	public byte have_gotton_gift;
	public byte have_looked_novice_gift;  
}

 /// <summary>
 /// No Cmd attribute names this class. serverid is a short, the same type as serverNo in ServerList
 /// and Send_enter_server_listUp.
 /// </summary>
 public class QzoneLoginData
 {
    public string openid;
    public string openkey;
    public string pf;
    public string pfkey;
    public short serverid;
 }
[Cmd(38002, null, "获取黄钻每日礼包", true)]
public class GetQzoneDailyGiftCmd : Basic.Net.Protocol.Command
{
}


[Cmd(38003, null, "查看黄钻新手礼包", true)]
public class OpenYellowVipNoviceGiftBoxCmd : Basic.Net.Protocol.Command
{
}

    
/// <summary>
/// The reply is an array, so one result can report several Treasure_Fight_Result_Down entries, each
/// with a long player value and a GoodsSpec array.
/// </summary>
[Cmd(39006, typeof(Treasure_Fight_Result_Down[]), "进入抢夺资源战斗结算", true)]
public class TreasureFightResultCmd : Basic.Net.Protocol.Command
{
}

public class Treasure_Fight_Result_Up {
    public short fightResult; //战斗结果
    public WinPlayerList[] winPlayerList;
    public LostPlayerList[] lostPlayerList;
    public SpecialData process;
    public byte[] fight_data;
};

public class Treasure_Fight_Result_Down {
    public long player; // 0-被抢夺，1-抢夺
    public GoodsSpec[] GoodsSpecs;
};

/// <summary>
/// Pairs by name with Treasure_FightUp. That request picks own heroes by int id, a mercenary by
/// owner and id, and the opponent by long player id.
/// </summary>
[Cmd(39005, typeof(Treasure_FightDown), "进入抢夺资源战斗", true)]
public class TreasureFightCmd : Basic.Net.Protocol.Command
{
}

public class Treasure_FightUp
{
    public int[] myHeroList;
    public long mercenaryOwenerId;
    public int mercenaryId;
    public long OppPlayerId;        
};

/// <summary>
/// Fields ending in 2 and the opp_ fields describe the opposing player. opp_heroes carries current
/// and maximum hp per hero, and mercenaries reuses Update_heroDown from the hero messages.
/// </summary>
public class Treasure_FightDown
{
    public short factor;
    public long opp_player_id;
    public string playerName2;
    public  short playerIcon2;
    public int playerFrame2;
    public  byte playerLevel2;
    public TreasureOppheroes[] opp_heroes;
    public  Update_heroDown[] mercenaries;    
}
/// <summary>
/// hero_lv is a byte, so it ranges from 0 to 255, while hero_grade and hero_star are ints.
/// </summary>
public class TreasureOppheroes
{
    public long hero_player_id;
    public int hero_id;
    public int hero_grade;
    public int hero_star;
    public byte hero_lv;
    public Hero_skills[] hero_skills;
    public Hero_equips[] hero_equips;
    public int hero_hp;
    public int hero_max_hp;
    public int hero_mp;            
};

/// <summary>
/// The type named here keys the mine by a long mineId, while TreasureMineTeamData for 39002 uses an
/// int. Moving a value from the first to the second needs an explicit cast.
/// </summary>
[Cmd(39008, typeof(ResetTreasureMineTeamData), "重设采矿队伍", true)]
public class ResetTreasureTeamCmd : Basic.Net.Protocol.Command
{
}

public class ResetTreasureMineTeamData
{
    public long mineId;
    public int[] heroArray;
};

[Cmd(39002, typeof(TreasureMineTeamData), "设置采矿队伍", true)]
public class TreasureTeamCmd : Basic.Net.Protocol.Command
{
}

public class TreasureMineTeamData
{
    public int mineId;
    public int[] heroArray;
};

/// <summary>
/// The attribute names a bare int instead of a message class. 39007 also names int, and 39011 names
/// long.
/// </summary>
[Cmd(39003, typeof(int), "搜索宝藏", true)]
public class TreasureResearchCmd : Basic.Net.Protocol.Command
{
}

[Cmd(39004, typeof(PlunderTreasureData), "获取已经搜素宝藏", true)]
public class GetResearchTreasureCmd : Basic.Net.Protocol.Command
{
}

/// <summary>
/// teamDatas uses the same MineTeamData shape as MineData.teamDatas. id is a long, while cfgId is
/// an int.
/// </summary>
public class PlunderTreasureData
{
    public int cfgId;
    public long id;
    public int canPlunderNum;
    public MineTeamData[] teamDatas;
    public int lastTime;
};


/// <summary>
/// Shared by PlunderTreasureData and MineData. heroIds is typed EnemyHeroList[], not an array of
/// plain ids.
/// </summary>
public class MineTeamData
{
    public long playerId;
    public int playerLevel;
    public string playerName;
    public int power;
    public EnemyHeroList[] heroIds;
}

[Cmd(39001, typeof(MineTreasureData), "获取开采宝藏数据", true)]
public class GetTreasureDataCmd : Basic.Net.Protocol.Command
{
}

/// <summary>
/// energyBread and startRecoverTime also appear in EnergyBreadData for 39012, which carries only
/// those two values.
/// </summary>
public class MineTreasureData
{
    public int energyBread; //当前能量面包
    public int researchCost;
    public int hasBuyTimes; //关卡已经购买的数量
    public int startRecoverTime;
    public MineData[] mineDatas;
};

public class MineData
{
    public int cfgId;
    public long id; //只有我自己采矿mine的时候才会用这个这个id。id是大背包id
    public int totalResource;
    public int mineSpeed;
    public int lastTime;
    public MineTeamData[] teamDatas;
};

[Cmd(39009, typeof(DefRecordData), "获取防守记录数据", true)]
public class GetDefTreasureRecord : Basic.Net.Protocol.Command
{
}

/// <summary>
/// Wraps the RecordItem array in an object; the attribute does not name RecordItem[] directly.
/// </summary>
public class DefRecordData
{
    public RecordItem[] recordDatalist;
}

public class RecordItem
{
    public long id;
    public int mineCfgId;
    public long playerId;
    public string playerName;
    public byte win;
    public int fightTime;
    public int mainResNum;
    public int subResNum;
    public byte hasGet;
}


[Cmd(39010, typeof(Request_fight_dataDown), "获取防守录像数据", true)]
public class GetRecordVedioDataCmd : Basic.Net.Protocol.Command
{
}

[Cmd(39011, typeof(long), "获取防守奖励", true)]
public class GetDefRewarCmd : Basic.Net.Protocol.Command
{
}

[Cmd(39012, typeof(EnergyBreadData), "获取能量面包", true)]
public class GetEnergyBreadCmd : Basic.Net.Protocol.Command
{
}

public class EnergyBreadData
{
    public int energyBread;
    public int startRecoverTime;
};

/// <summary>
/// The type named here is a bare GoodsSpec array with no wrapper class.
/// </summary>
[Cmd(39013, typeof(GoodsSpec[]), "获取开采奖励", true)]
public class GetMineRewardCmd : Basic.Net.Protocol.Command
{
}

[Cmd(39007, typeof(int), "购买能量面包", true)]
public class BuyEnergyBreadCmd : Basic.Net.Protocol.Command
{
}

//获取宝藏邀请信息
[Cmd(39014, typeof(MineData), "获取邀请开采矿信息", true)]
public class GetInviteMineDataCmd : Basic.Net.Protocol.Command
{
}
}
