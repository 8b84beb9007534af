using LitJson;
using UnityEngine;

public class MineTplItem
{
    public int id;
    /// <summary>1 gold, 2 exp (TreasureItem.MineType).</summary>
    public int type;
    public string name;
    public string icon;
    public string bgs;
    /// <summary>Dig time in seconds.</summary>
    public int lastTime;
    /// <summary>Main resource per hour: [base, per power point], both x100000.</summary>
    public int[] mainResSpeed;
}

public class MineCommonTplItem
{
    public int energyLimit;
    public int energyRecovery;
    public int buyTimesLimit;
    public int earchBuyEnergyNum;
    public int energyPrice;
    public int atkEnergyRecovery;
    public int researchCost;
}

public class VipTplItem
{
    public int mine_num;
}

/// <summary>
/// 模板: mine templates, mine common values and VIP templates from Resources/Data/mine.json.
/// </summary>
public class TPLManager
{
    class MineFile { public MineTplItem[] mines; public MineCommonTplItem[] common; public VipTplItem[] vip; }

    static TPLManager _instance;
    public static TPLManager instance { get { return _instance ?? (_instance = new TPLManager()); } }

    public MineTplItem[] mineTplItems;
    public MineCommonTplItem[] mineCommonTplItem;
    /// <summary>Indexed by VIP level.</summary>
    public VipTplItem[] vipTplItems;

    TPLManager()
    {
        TextAsset text = Resources.Load<TextAsset>("Data/mine");
        MineFile f = JsonMapper.ToObject<MineFile>(text.text);
        mineTplItems = f.mines;
        mineCommonTplItem = f.common;
        vipTplItems = f.vip;
    }

    public MineTplItem GetMineById(int id)
    {
        return System.Array.Find(mineTplItems, m => m.id == id);
    }

    public MineTplItem[] GetMineByType(int type)
    {
        return System.Array.FindAll(mineTplItems, m => m.type == type);
    }
}
