// Stand-in for the game server's treasure and guild part (seed sections "treasure" and "guild"): own digs, bread and its
// buys, search targets, invited digs, defence records (39001-39004, 39007-39014), the own guild (30001), its members
// (30013) and the invite chat message (28001).
using System;
using System.Collections.Generic;
using System.Linq;
using NetProtocol;

namespace Servers
{
    public partial class GameServer
    {
        public const int ERR_MINE_MAX = 3901, ERR_NO_HERO = 3902, ERR_NO_MINE = 3903, ERR_MINE_BUSY = 3904, ERR_BUY_MAX = 3905,
            ERR_NO_RECORD = 3906, ERR_RECORD_CLAIMED = 3907, ERR_NO_GUILD = 3001;

        public class OwnMine { public int cfgId; public long id; public int lastTime; public int endTime; public int[] heroes; public MineTeamData[] helpers; }
        public class TreasureState
        {
            public int energyBread, hasBuyTimes, researchCost, recoverStartedAgo, startRecoverTime;
            public List<OwnMine> mines;
            public PlunderTreasureData[] targets;
            public List<MineData> invites;
            public RecordItem[] records;
        }
        public class GuildState { public long id; public Get_guild_memberDown[] members; }

        public TreasureState treasure;
        public GuildState guild;
        public Send_msg_updateUp lastChat;
        int _target;
        long _nextMineId;

        partial void RegisterTreasure()
        {
            treasure = From<TreasureState>(Section("treasure"));
            _target = -1;
            _nextMineId = 9100;
            treasure.startRecoverTime = NowSeconds - treasure.recoverStartedAgo;
            foreach (var m in treasure.mines) m.endTime = NowSeconds + m.lastTime;
            guild = Section("guild") != null ? From<GuildState>(Section("guild")) : new GuildState { members = new Get_guild_memberDown[0] };
            TPLManager tpl = TPLManager.instance;
            MineCommonTplItem common = tpl.mineCommonTplItem[0];

            On(39001, () => { _Recover(common); return _TreasureData(); });
            On<TreasureMineTeamData>(39002, up =>
            {
                int vip = From<Get_player_infoDown>(Section("player")).playerVipLevel;
                if (treasure.mines.Count >= tpl.vipTplItems[vip].mine_num) throw new Fail(ERR_MINE_MAX);
                MineTplItem t = tpl.GetMineById(up.mineId);
                if (t == null) throw new Fail(ERR_NO_MINE);
                _CheckHeroes(up.heroArray);
                treasure.mines.Add(new OwnMine { cfgId = up.mineId, id = _nextMineId++, endTime = NowSeconds + t.lastTime, heroes = up.heroArray });
                return up;
            });
            On(39003, () =>
            {
                _target = (_target + 1) % treasure.targets.Length;
                treasure.researchCost += common.researchCost;
                return treasure.researchCost;
            });
            On(39004, () =>
            {
                if (_target < 0) throw new Fail(ERR_NO_MINE);
                return treasure.targets[_target];
            });
            On(39007, () =>
            {
                if (treasure.hasBuyTimes >= common.buyTimesLimit) throw new Fail(ERR_BUY_MAX);
                treasure.hasBuyTimes++;
                treasure.energyBread += common.earchBuyEnergyNum;
                return treasure.energyBread;
            });
            On<ResetTreasureMineTeamData>(39008, up =>
            {
                _CheckHeroes(up.heroArray);
                OwnMine own = treasure.mines.Find(m => m.id == up.mineId);
                MineData invite = treasure.invites.Find(m => m.id == up.mineId);
                if (own != null) own.heroes = up.heroArray;
                else if (invite == null) throw new Fail(ERR_NO_MINE);
                else if (invite.teamDatas.Length >= 3) throw new Fail(ERR_MINE_BUSY);
                else invite.teamDatas = invite.teamDatas.Concat(new[] { _OwnTeam(up.heroArray) }).ToArray();
                return up;
            });
            On(39009, () => new DefRecordData { recordDatalist = treasure.records });
            On<long>(39011, id =>
            {
                RecordItem r = treasure.records.FirstOrDefault(o => o.id == id);
                if (r == null || r.hasGet == 0) throw new Fail(ERR_NO_RECORD);
                if (r.hasGet == 2) throw new Fail(ERR_RECORD_CLAIMED);
                r.hasGet = 2;
                treasure.energyBread += common.atkEnergyRecovery;
                return id;
            });
            On(39012, () => { _Recover(common); return new EnergyBreadData { energyBread = treasure.energyBread, startRecoverTime = treasure.startRecoverTime }; });
            On<long>(39013, id =>
            {
                OwnMine m = treasure.mines.Find(o => o.id == id);
                if (m == null) throw new Fail(ERR_NO_MINE);
                if (m.endTime > NowSeconds) throw new Fail(ERR_MINE_BUSY);
                treasure.mines.Remove(m);
                MineData d = _MineData(m);
                return new[] { new GoodsSpec { num = d.totalResource }, new GoodsSpec { num = d.totalResource / 4 } };
            });
            On<long>(39014, id =>
            {
                MineData m = treasure.invites.Find(o => o.id == id);
                if (m == null) throw new Fail(ERR_NO_MINE);
                return m;
            });
            On(30001, () => new Get_guild_infoDown { guild_id = guild.id });
            On<Get_guild_memberUp>(30013, up =>
            {
                if (up.guild_id == 0 || up.guild_id != guild.id) throw new Fail(ERR_NO_GUILD);
                return guild.members;
            });
            On<Send_msg_updateUp>(28001, up => { lastChat = up; return null; });
        }

        /// <summary>Takes bread for a plunder (the fight's part calls it).</summary>
        public void TreasureSpendBread(int n) { treasure.energyBread = Math.Max(0, treasure.energyBread - n); }

        // 面包按时间恢复到上限
        void _Recover(MineCommonTplItem c)
        {
            int periods = (NowSeconds - treasure.startRecoverTime) / c.energyRecovery;
            if (treasure.energyBread >= c.energyLimit) { treasure.startRecoverTime = NowSeconds; return; }
            treasure.energyBread = Math.Min(c.energyLimit, treasure.energyBread + periods);
            treasure.startRecoverTime += periods * c.energyRecovery;
        }

        void _CheckHeroes(int[] ids)
        {
            if (ids == null || ids.Length == 0 || ids.Any(id => !heroes.Exists(h => h.pet_id == id))) throw new Fail(ERR_NO_HERO);
        }

        MineTreasureData _TreasureData()
        {
            return new MineTreasureData
            {
                energyBread = treasure.energyBread, researchCost = treasure.researchCost, hasBuyTimes = treasure.hasBuyTimes,
                startRecoverTime = treasure.startRecoverTime, mineDatas = treasure.mines.Select(_MineData).ToArray(),
            };
        }

        MineTeamData _OwnTeam(int[] ids)
        {
            var me = From<Get_player_infoDown>(Section("player"));
            var hs = heroes.Where(h => ids.Contains(h.pet_id)).ToList();
            return new MineTeamData
            {
                playerId = me.playerId, playerLevel = me.playerLevel, playerName = me.playerName, power = hs.Sum(h => h.fighting),
                heroIds = hs.Select(h => new EnemyHeroList { heroTplId = h.pet_id, heroLevel = h.level, heroGrade = h.tone, heroStar = h.star_level, heroCurrentHp = -1 }).ToArray(),
            };
        }

        // 产量/小时 = (基础 + 战力 x 系数) / 100000; 总量 = 产量 x 时长
        MineData _MineData(OwnMine m)
        {
            MineTplItem t = TPLManager.instance.GetMineById(m.cfgId);
            MineTeamData team = _OwnTeam(m.heroes);
            int speed = (int)((t.mainResSpeed[0] + (long)team.power * t.mainResSpeed[1]) / 100000);
            return new MineData
            {
                cfgId = m.cfgId, id = m.id, mineSpeed = speed, totalResource = speed * t.lastTime / 3600,
                lastTime = Math.Max(0, m.endTime - NowSeconds), teamDatas = new[] { team }.Concat(m.helpers ?? new MineTeamData[0]).ToArray(),
            };
        }
    }
}
