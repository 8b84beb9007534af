using System.Collections.Generic;
using NetProtocol;

/// <summary>
/// 寻宝数据: the player's digs and bread (39001), the current plunder target (39004), the team being set, the fight
/// result and its reward, the invite selection. The four names are EventManager events sent with this object.
/// </summary>
public class TreasureManager
{
    public const string SHOWORHIDERESEARCHEFFECT = "SHOWORHIDERESEARCHEFFECT";
    public const string SELECT_OR_NOT = "SELECT_OR_NOT";
    public const string SELECT_MEMBER_OPERATE = "SELECT_MEMBER_OPERATE";
    public const string CONFIRM_SELECT = "CONFIRM_SELECT";

    static TreasureManager _instance;
    public static TreasureManager Instance { get { return _instance ?? (_instance = new TreasureManager()); } }

    public MineTreasureData meTreasureData;
    public PlunderTreasureData nowPlunderTreasure;
    /// <summary>true: the formation sets a new dig (setMineId = template id); false: it resets the team of resetMineId.</summary>
    public bool isMine;
    public int setMineId;
    public long resetMineId;
    public EnemyHeroList[] nowPlunderHeroList = new EnemyHeroList[0];
    public long plunderPlayerId;
    /// <summary>39005's factor: 1 = the plunder is won.</summary>
    public short fightResult;
    public Treasure_Fight_Result_Down[] treasureReward = new Treasure_Fight_Result_Down[0];
    public List<long> inviteMemberList = new List<long>();
}
