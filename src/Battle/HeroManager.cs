/*
 * A singleton holds hero templates loaded from a JSON resource and the player's heroes and teams
 * taken from server replies 64001 and 64005. Each hero's HeroData is a template clone carrying a
 * HeroDynamicData filled from its reply. The private constructor registers the listeners, so they
 * exist as soon as the static instance does. LoadTemplates has to run before any 64001 reply,
 * because UpdateData looks templates up by pet id. Teams store hero ids, which GetTeamHeroData
 * resolves against heroes, skipping ids that have not arrived.
 */
using System.Collections.Generic;
using Basic.Managers;
using Basic.Net.Protocol;
using LitJson;
using NetProtocol;
using UnityEngine;

public class EquipData { public EquipDynamicData dynamicData; }
public class EquipDynamicData { public int positionIndex, grade, enchExp; }

/// <summary>A hero template (from Resources/Data/heroes.json) with the dynamic data of one hero.</summary>
public class HeroData
{
    public int tplID;
    public string name, icon;
    public HeroType type;
    public int health, attack, magic, defense, antiMagic, phyCrit;
    public float strength, intelligence, agility, strengthGrow, intelligenceGrow, agilityGrow;
    public List<Dynamic_MonoBehaviour> passives = new List<Dynamic_MonoBehaviour>();
    public List<Dynamic_MonoBehaviour> effects = new List<Dynamic_MonoBehaviour>();
    public EquipData[] equips = new EquipData[0];
    public HeroDynamicData dynamicData;

    public HeroData Clone()
    {
        // The clone is shallow: passives and effects are the template's own lists. equips gets six
        // fresh empty slots, and dynamicData is cleared for the caller to set.
        var c = (HeroData)MemberwiseClone();
        c.equips = new EquipData[6];
        for (int i = 0; i < 6; i++) c.equips[i] = new EquipData();
        c.dynamicData = null;
        return c;
    }
}

public class HeroDynamicData
{
    public class OtherDotaData { public int teamID; }
    public short id;
    public long ownerID;
    public int tplID, star, grade, level;
    /// <summary>
    /// Five skill levels of 1 by default, written at the server's pos and read by SkillPos in
    /// HeroAction.levelIndex.
    /// </summary>
    public int[] skillLvs = { 1, 1, 1, 1, 1 };
    public int[] equipGrades = new int[6];
    public int[] equipEnchs = new int[6];
    public OtherDotaData other = new OtherDotaData();

    public List<EquipDynamicData> BuildEquipDynamicData(HeroData data)
    {
        var list = new List<EquipDynamicData>();
        // Only slots with a grade above 0 give an entry, so grades {0,3,0,0,0,0} yield one entry
        // with positionIndex 1 and grade 3.
        for (int i = 0; i < equipGrades.Length; i++)
            if (equipGrades[i] > 0) list.Add(new EquipDynamicData { positionIndex = i, grade = equipGrades[i], enchExp = equipEnchs[i] });
        return list;
    }
}

public class GuildMercenaryData
{
    public class Mercenary { public long playerId; public int heroId; }
    public Mercenary mercenaryData;
}

public class TeamData
{
    public enum Type : byte { Treasure = 13 }
}

/// <summary>Hero templates, the player's own heroes (64001) and teams (64005), hired mercenaries.</summary>
public class HeroManager
{
    public static HeroManager instance = new HeroManager();
    public Dictionary<int, HeroData> templates = new Dictionary<int, HeroData>();
    public Dictionary<int, HeroData> heroes = new Dictionary<int, HeroData>();
    public Dictionary<byte, List<int>> teams = new Dictionary<byte, List<int>>();
    public Dictionary<byte, GuildMercenaryData> mercenaryData = new Dictionary<byte, GuildMercenaryData>();
    public int summonAmount;

    HeroManager()
    {
        ProtocolManager.AddListener<PtAction<Update_heroDown[]>>(64001, _OnHeroes);
        ProtocolManager.AddListener<PtAction<Get_teamDown>>(64005, _OnTeam);
    }

    public void LoadTemplates()
    {
        // The resource is a JSON array with one template object per element.
        var json = JsonMapper.ToObject(Resources.Load<TextAsset>("Data/heroes").text);
        for (int i = 0; i < json.Count; i++)
        {
            var l = new Dynamic_MonoBehaviour(json[i]);
            var d = new HeroData
            {
                tplID = l.GetInt("tplID"), name = l.GetString("name"), icon = l.GetString("icon"), type = (HeroType)l.GetEnum("heroType"),
                health = l.GetInt("health"), attack = l.GetInt("attack"), magic = l.GetInt("magic"), defense = l.GetInt("defense"),
                antiMagic = l.GetInt("antiMagic"), phyCrit = l.GetInt("phyCrit"), strength = l.GetFloat("strength"),
                intelligence = l.GetFloat("intelligence"), agility = l.GetFloat("agility"), strengthGrow = l.GetFloat("strengthGrow"),
                intelligenceGrow = l.GetFloat("intelligenceGrow"), agilityGrow = l.GetFloat("agilityGrow"),
            };
            // Both arrays are optional, and a missing key leaves that list empty.
            foreach (var key in new[] { "passives", "effects" })
                if (json[i].ContainsKey(key))
                    for (int j = 0; j < json[i][key].Count; j++) (key == "passives" ? d.passives : d.effects).Add(new Dynamic_MonoBehaviour(json[i][key][j]));
            // A later template with the same tplID replaces the earlier one.
            templates[d.tplID] = d;
        }
    }

    /// <summary>Asks the game server for the own heroes and teams (64005 body: the team id).</summary>
    public void Fetch()
    {
        ProtocolManager.Send(64001);
        // The body is the Treasure team type, 13, sent as an int.
        ProtocolManager.Send(64005, (int)TeamData.Type.Treasure);
    }

    void _OnHeroes(int errCode, Update_heroDown[] list)
    {
        // A failed reply changes nothing. A good one adds or replaces heroes by pet_id and never
        // removes any.
        if (errCode != 0) return;
        foreach (var h in list) heroes[h.pet_id] = UpdateData(h);
    }

    void _OnTeam(int errCode, Get_teamDown team)
    {
        if (errCode == 0) teams[team.team_id] = new List<int>(team.hero_id);
    }

    /// <summary>Hero data of a hero as the server gives it (skill_sum id is the skill's level).</summary>
    public HeroData UpdateData(Update_heroDown h)
    {
        // The Dictionary indexer throws KeyNotFoundException if no template exists for pet_id.
        var data = GetHeroDataClone(h.pet_id);
        var dd = data.dynamicData = new HeroDynamicData
        {
            ownerID = h.player_id, tplID = h.pet_id, grade = h.tone, star = h.star_level, level = h.level
        };
        foreach (var s in h.skill_sum) dd.skillLvs[s.pos] = s.id;
        // The server's equipment pos is 1-based, so pos 1 fills index 0.
        foreach (var e in h.equipment_sum) { dd.equipGrades[e.pos - 1] = e.id; dd.equipEnchs[e.pos - 1] = e.enchantExp; }
        // Fills the clone's six slots at each entry's positionIndex.
        dd.BuildEquipDynamicData(data).ForEach(de => data.equips[de.positionIndex].dynamicData = de);
        return data;
    }

    public void SetTeam(byte type, IEnumerable<int> ids) { teams[type] = new List<int>(ids); }

    public List<int> GetTeamHeroIDs(byte type)
    {
        List<int> ids;
        // Returns a copy, so callers can change the list without changing the stored team.
        return teams.TryGetValue(type, out ids) ? new List<int>(ids) : new List<int>();
    }

    public List<HeroData> GetTeamHeroData(byte type)
    {
        List<int> ids;
        // An unknown team gives null here but an empty list in GetTeamHeroIDs.
        if (!teams.TryGetValue(type, out ids)) return null;
        var list = new List<HeroData>();
        foreach (var id in ids) if (heroes.ContainsKey(id)) list.Add(heroes[id]);
        return list;
    }

    public HeroData GetHeroDataClone(int tplID) { return templates[tplID].Clone(); }

    public HeroData GetAllHeroByPetid(int petid) { return templates[petid]; }

    /// <summary>Frame colour of a grade: 1 white, 2-3 green, 4-6 blue, 7-10 purple, above orange.</summary>
    public int GetHeroGradeColor(int grade) { return grade <= 1 ? 1 : grade <= 3 ? 2 : grade <= 6 ? 3 : grade <= 10 ? 4 : 5; }

    /// <summary>Some own hero is below the player's level (can be levelled up).</summary>
    public bool CanOperate()
    {
        // True at the first hero below the player's level; false when there are no heroes.
        foreach (var h in heroes.Values) if (h.dynamicData.level < PlayerManager.me.playerLevel) return true;
        return false;
    }
}
