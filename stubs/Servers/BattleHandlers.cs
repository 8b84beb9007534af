// Stand-in for the game server's hero and treasure-fight handlers: own heroes (64001), teams (64005, body: team id),
// entering a plunder fight (39005: the server decides the result from the two teams' power) and its result (39006).
// Other players' heroes (hired mercenaries, defenders' equips) come from the seed section "otherHeroes".
using System.Collections.Generic;
using System.Linq;
using NetProtocol;

namespace Servers
{
    public partial class GameServer
    {
        public List<Update_heroDown> heroes, otherHeroes;
        public Dictionary<int, int[]> teams;
        MineTeamData _fightOpp;
        PlunderTreasureData _fightMine;
        short _fightFactor;

        partial void RegisterBattle()
        {
            heroes = From<List<Update_heroDown>>(Section("heroes"));
            otherHeroes = From<List<Update_heroDown>>(Section("otherHeroes"));
            teams = new Dictionary<int, int[]>();
            var ts = Section("teams");
            for (int i = 0; i < ts.Count; i++) teams[(int)ts[i]["team_id"]] = From<int[]>(ts[i]["hero_id"]);
            On(64001, () => heroes.ToArray());
            On<int>(64005, id => new Get_teamDown { team_id = (byte)id, hero_id = teams.ContainsKey(id) ? teams[id] : new int[0] });
            On<Treasure_FightUp>(39005, _EnterFight);
            On<Treasure_Fight_Result_Up>(39006, _FightResult);
        }

        object _EnterFight(Treasure_FightUp up)
        {
            var mine = heroes.Where(h => up.myHeroList.Contains(h.pet_id)).ToList();
            var merc = otherHeroes.Where(h => h.player_id == up.mercenaryOwenerId && h.pet_id == up.mercenaryId).ToList();
            if (mine.Count + merc.Count == 0) throw new Fail(1);
            _fightMine = treasure.targets.FirstOrDefault(t => t.teamDatas.Any(d => d.playerId == up.OppPlayerId));
            if (_fightMine == null) throw new Fail(2);
            _fightOpp = _fightMine.teamDatas.First(d => d.playerId == up.OppPlayerId);
            TreasureSpendBread(2);
            int power = mine.Concat(merc).Sum(h => h.fighting);
            _fightFactor = (short)(power >= _fightOpp.power ? 1 : 0);
            return new Treasure_FightDown
            {
                factor = _fightFactor, opp_player_id = _fightOpp.playerId, playerName2 = _fightOpp.playerName,
                playerLevel2 = (byte)_fightOpp.playerLevel, mercenaries = merc.ToArray(),
                opp_heroes = _fightOpp.heroIds.Select(e => new TreasureOppheroes
                {
                    hero_player_id = _fightOpp.playerId, hero_id = e.heroTplId, hero_grade = e.heroGrade, hero_star = e.heroStar,
                    hero_lv = (byte)e.heroLevel, hero_hp = e.heroCurrentHp, hero_max_hp = e.heroMaxHp,
                    hero_equips = otherHeroes.Where(h => h.player_id == _fightOpp.playerId && h.pet_id == e.heroTplId)
                        .SelectMany(h => h.equipment_sum).Select(q => new Hero_equips { hero_equip_pos = q.pos, hero_equip_id = q.id, hero_ench_exp = q.enchantExp }).ToArray(),
                }).ToArray(),
            };
        }

        // 胜方抢到该矿可抢的资源 (主) 与其四分之一 (副)
        object _FightResult(Treasure_Fight_Result_Up up)
        {
            if (_fightMine == null) throw new Fail(3);
            var mine = _fightMine;
            _fightMine = null;
            if (up.fightResult != 1 || _fightFactor != 1) return new Treasure_Fight_Result_Down[0];
            return new[] { new Treasure_Fight_Result_Down { player = 1, GoodsSpecs = new[] { new GoodsSpec { num = mine.canPlunderNum }, new GoodsSpec { num = mine.canPlunderNum / 4 } } } };
        }
    }
}
