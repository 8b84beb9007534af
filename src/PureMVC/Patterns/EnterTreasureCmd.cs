/*
 * Starts a treasure plunder fight and, when the server replies, opens the battle with both teams
 * filled in. Execute reads the hero ids and any mercenary stored for the Treasure team and
 * registers a listener for protocol 39005. It then sends a fight request aimed at the plunder
 * target's player id. The reply handler removes that listener and stores the result factor. It
 * then builds MutualDotaData from the local team, the mercenaries returned in the reply and the
 * opponent heroes rebuilt from the reply, and passes the data to DotaModule. Failures on either
 * side are only logged.
 */
using Config;
using PureMVC.Interfaces;
using System.Collections.Generic;
namespace PureMVC.Patterns
{
    public class EnterTreasureCmd : SimpleCommand
    {
        private BookTurn _turn;
        /// <summary>
        /// Hero ids of the Treasure team, read in Execute and sent as myHeroList.
        /// </summary>
        private List<int> _myHeros;
        /// <summary>
        /// Mercenary entry for the Treasure team; its playerId and heroId fill the request's
        /// mercenary fields, which are 0 when this is null.
        /// </summary>
        GuildMercenaryData copyTeamMercenary;
        public override void Execute(INotification notification)
        {
            _myHeros = HeroManager.instance.GetTeamHeroIDs((byte)TeamData.Type.Treasure);
            int[] defenceHeroList;
            List<int> tempHeros = new List<int>();
            if (TreasureManager.Instance.nowPlunderHeroList.Length > 0)
            {
                for (int j = 0; j < TreasureManager.Instance.nowPlunderHeroList.Length; j++)
                {
                    tempHeros.Add(TreasureManager.Instance.nowPlunderHeroList[j].heroTplId);
                }
                defenceHeroList = tempHeros.ToArray();
            }
            // ContainsKey guards the indexer below, which would throw KeyNotFoundException for a
            // missing team key.
            if (HeroManager.instance.mercenaryData.ContainsKey((byte)TeamData.Type.Treasure))
            {
                copyTeamMercenary = HeroManager.instance.mercenaryData[(byte)TeamData.Type.Treasure];
            }
            UnityEngine.Debug.LogError("_myHeros count:" + (_myHeros != null ? _myHeros.Count : 0));
            // A request goes out only when the team list exists and either holds a hero or a
            // mercenary is set, so an empty hero list plus a mercenary still sends.
            if (_myHeros != null && (_myHeros.Count > 0 || copyTeamMercenary != null))
            {
                // The listener is added before Send so the 39005 reply cannot arrive unhandled;
                // the handler removes itself.
                Basic.Managers.ProtocolManager.AddListener<Basic.Net.Protocol.PtAction<NetProtocol.Treasure_FightDown>>(39005, _OnEnterTreasureFightComplete);
                Basic.Managers.ProtocolManager.Send(39005, new NetProtocol.Treasure_FightUp()
                {
                    myHeroList = _myHeros.ToArray(),
                    OppPlayerId = TreasureManager.Instance.plunderPlayerId,
                    mercenaryOwenerId = copyTeamMercenary != null ? copyTeamMercenary.mercenaryData.playerId : 0,
                    mercenaryId = copyTeamMercenary != null ? copyTeamMercenary.mercenaryData.heroId : 0,
                });

            }
            else
            {
                UnityEngine.Debug.LogError("Enter Trensure fail");
            }
        }

        /// <summary>
        /// errCode 0 means success, and down is read only on that branch.
        /// </summary>
        private void _OnEnterTreasureFightComplete(int errCode, NetProtocol.Treasure_FightDown down = null)
        {
            // Removing the listener first makes it one-shot; a later Execute adds it again.
            Basic.Managers.ProtocolManager.RemoveListener<Basic.Net.Protocol.PtAction<NetProtocol.Treasure_FightDown>>(39005, _OnEnterTreasureFightComplete);
            if (errCode == 0)
            {
                TreasureManager.Instance.fightResult = down.factor;
                // Side 1 describes the local player from PlayerManager.me, and side 2 describes
                // the opponent from the reply.
                MutualDotaData dotaData = new MutualDotaData();
                dotaData.playerFrame1 = PlayerManager.me.playerIconFrame;
                dotaData.isSimulation = false;
                dotaData.playerName1 = PlayerManager.me.playerName;
                dotaData.playerName2 = down.playerName2;
                dotaData.playerIcon1 = PlayerManager.me.playerIcon;
                dotaData.playerIcon2 = down.playerIcon2;
                dotaData.playerFrame2 = down.playerFrame2;
                dotaData.playerlevel1 = (byte)PlayerManager.me.playerLevel;
                dotaData.playerlevel2 = down.playerLevel2;
                dotaData.isSimulation = false;
                dotaData.type = DotaType.Snatch;
                dotaData.id = 0;

                UnityEngine.Debug.LogError("bgbg" + TPLManager.instance.GetMineById(TreasureManager.Instance.setMineId).bgs);
                // The single background comes from the mine template selected by setMineId.
                dotaData.bgs = new string[] { TPLManager.instance.GetMineById(TreasureManager.Instance.setMineId).bgs };
                dotaData.isAuto = false;

                // Player side order is team heroes first, then each reply mercenary converted by
                // UpdateData.
                var myHeroData = new List<HeroData>();
                var heroList = HeroManager.instance.GetTeamHeroData((byte)TeamData.Type.Treasure);
                if (heroList != null)
                {
                    myHeroData.AddRange(heroList);
                }

                for (int i = 0, max = down.mercenaries.Length; i < max; i++)
                {
                    myHeroData.Add(HeroManager.instance.UpdateData(down.mercenaries[i]));
                }

                dotaData.dotaMyData = myHeroData;
                // All opponents go into one inner list at index 0.
                dotaData.dotaOppData = new List<List<HeroData>>();
                dotaData.dotaOppData.Add(new List<HeroData>());
                foreach (var oh in down.opp_heroes)
                {
                    UnityEngine.Debug.LogError("oh.hero_id:" + oh.hero_id);
                    HeroData heroData = HeroManager.instance.GetHeroDataClone(oh.hero_id);
                    // Each opponent's dynamic data is replaced with owner, template id, grade,
                    // star and level from the reply.
                    heroData.dynamicData = new HeroDynamicData()
                    {
                        ownerID = oh.hero_player_id,
                        tplID = oh.hero_id,
                        grade = oh.hero_grade,
                        star = oh.hero_star,
                        level = oh.hero_lv,
                    };
                    // At most 6 equips are read. Position 1 to 6 maps to slot index 0 to 5, so pos
                    // 3 writes index 2, and any other position is logged and skipped.
                    for (int i = 0; i < UnityEngine.Mathf.Min(oh.hero_equips.Length, 6); i++)
                    {
                        if (oh.hero_equips[i].hero_equip_pos > 0 && oh.hero_equips[i].hero_equip_pos <= 6)
                        {
                            heroData.dynamicData.equipGrades[oh.hero_equips[i].hero_equip_pos - 1] = oh.hero_equips[i].hero_equip_id;
                            heroData.dynamicData.equipEnchs[oh.hero_equips[i].hero_equip_pos - 1] = oh.hero_equips[i].hero_ench_exp;
                            // Equip dynamic data is rebuilt after each valid equip, and each built
                            // entry is assigned to equips at its positionIndex.
                            heroData.dynamicData.BuildEquipDynamicData(heroData).ForEach(de => heroData.equips[de.positionIndex].dynamicData = de);
                        }
                        else
                        {
                            Log.Error("[EnterTreasureCmd:_OnEnterTreasureFightComplete] equip pos error");
                        }
                    }
                    dotaData.dotaOppData[0].Add(heroData);
                }

                Basic.Managers.ModuleManager.instance.AddAdditionalModule(typeof(DotaModule), dotaData);
            }
            else
            {
                // On failure the code is logged and no module opens.
                UnityEngine.Debug.LogError("Enter Treasure fail" + errCode);
            }
        }
    }
}
