/*
 * Summons partner heroes when the owning action hits. In a live match, it finds or creates the
 * attacker's SummonMaxAmount for this skill slot. For each summon it then builds dynamic data with
 * a generated id, places a pooled object by offset, builds the hero, attaches a Summoned tied to
 * the attacker, registers it with the cap, and records its id, template and position in the match.
 * In a replay, it rebuilds the partners from those records instead.
 */
using UnityEngine;

public class SummonPartner : PartialHitEffect
{
    public int tplID { get { return layout.GetInt("tplID"); } }
    public int baseGrade { get { return layout.GetInt("baseGrade"); } }
    public int gradeUpByHeroLv { get { return layout.GetInt("gradeUpByHeroLv"); } }
    public int baseLevel { get { return layout.GetInt("baseLevel"); } }
    public int levelUpByHeroLv { get { return layout.GetInt("levelUpByHeroLv"); } }
    public bool isTargetMode { get { return layout.GetBool("isTargetMode"); } }
    public Vector3 offset1 { get { return layout.GetVector3("offset1"); } }
    public Vector3 offset2 { get { return layout.GetVector3("offset2"); } }
    /// <summary>
    /// The layout stores hundredths, so 500 gives a lifetime of 5.
    /// </summary>
    public float liftTime { get { return layout.GetFloat("liftTime") * 0.01f; } }
    public int amount { get { return layout.GetInt("amount"); } }
    public int maxAmount { get { return layout.GetInt("maxAmount"); } }
    public Color color { get { return layout.GetColor("color");} }
    protected override void _Apply(Hero attacker, Hero target, int discount)
    {
        // A setup with more summons per cast than the cap spawns nothing. An equal amount is
        // accepted.
        if (amount > maxAmount)
        {
            Log.Debug("=== summon partner error ====>> amount must be less than maxAmount !!!");
            return;
        }
        if (mHero.dotaProxy.isReplay){
            _SummonParnterByReplayData(attacker, target, discount);
        }else{
            // Keeps one SummonMaxAmount per skill slot, so separate summon skills of one hero have
            // separate caps. maxCount is set only when the cap is created here.
            SummonMaxAmount sma = attacker.GetComponents<SummonMaxAmount>().Find(it => it.skillPos == mHeroAction.skillPos);
            if (sma == null)
            {
                sma = attacker.matchObject.AddComponent<SummonMaxAmount>();
                sma.maxCount = maxAmount;
                sma.skillPos = mHeroAction.skillPos;
            }

            // Only two offsets exist, so amount must stay at 2 or below for offset[i] to be valid.
            Vector3[] offset = new Vector3[] { offset1, offset2 };
            for (int i = 0; i < amount; i++)
            {
                // The pivot matters only in target mode. With a SELF hit type, positions are
                // measured from the attacker instead of the target.
                Hero pivot = target;
                if (hitTargetType == HitTargetType.SELF)
                {
                    pivot = attacker;
                }
                int max = 10000;
                int incr = 100;
				// Gives each summon a distinct id step of 100 above 10000 (ids are short), e.g. the third
				// summon so far gets 10200.
				int summonGeneratedID = max + incr * (HeroManager.instance.summonAmount++);
                // The step takes the sign of the attacker's id. Example: attacker id -5 and step
                // 10200 give -5 + -10200 = -10205.
                if(attacker.dynamicData.id < 0) summonGeneratedID *= -1;
                HeroDynamicData summonDynamicData = new HeroDynamicData(){
					id = (short)(attacker.dynamicData.id + summonGeneratedID),
                    tplID = tplID,
                    star = 1,
                    grade = baseGrade + gradeUpByHeroLv * mHeroAction.levelIndex,
                    level = baseLevel + levelUpByHeroLv * mHeroAction.levelIndex,
                    other = new HeroDynamicData.OtherDotaData()
                    {
                        teamID = attacker.dynamicData.other.teamID
                    }
                };

                HeroData summonBaseData = HeroManager.instance.GetHeroDataClone(tplID);
                summonBaseData.dynamicData = summonDynamicData;
                
                MatchObject summonObject = new MatchObject(Pool.GetPrefab(tplID.ToString()));
                // Without target mode, offsets are absolute positions; in target mode they are
                // added to the pivot. Either way x is mirrored when isRealMine is false, so (2, 0,
                // 1) becomes (-2, 0, 1).
                if(!isTargetMode){
                    summonObject.position = attacker.isRealMine ? offset[i] : new Vector3(-offset[i].x, offset[i].y, offset[i].z);
                }else{
                    summonObject.position = pivot.isRealMine ? pivot.position + offset[i] : pivot.position + new Vector3(-offset[i].x, offset[i].y, offset[i].z);
                }
                
                // Parents the summon under the container of the attacker's side.
                if (attacker.isRealMine)
                    MatchManager.instance.myTeamMO.AddChild(summonObject);
                else
                    MatchManager.instance.oppTeamMO.AddChild(summonObject);
                
                // The last argument is true here and false in the replay path.
                Hero summonPartnerHero = HeroUtil.BulidHero(summonObject, summonBaseData, true);
                summonPartnerHero.animationColor = color;
                summonPartnerHero.isSummoned = true;
                summonPartnerHero.baseData = summonBaseData;
                
                // Summoned holds the lifetime and links the partner to the attacker.
                // PartnerPropertyEffect.isPartnerOrSelf reads that actor field.
                Summoned s = summonPartnerHero.AddEffect<Summoned>();
                s.duration = liftTime;
                s.destroyWhenActorDie = true;
                s.actor = attacker;
                summonPartnerHero.SetState(HeroState.NORMAL, true);
                // Registering may make this slot's oldest summon die when the cap is reached.
                sma.summonPartner(summonPartnerHero);
                
                MatchManager.instance.PushFrameData( new FFloatText( mHero, FloatTextType.BUFF, "floating_text_summon" ));

                // Positions are saved as strings and parsed back with float.Parse during replay,
                // in the same order they were pushed.
                MatchManager.instance.match.PushSummonedPartner(new MatchSummonPartner()
                {
					id = summonDynamicData.id,
                    tplId = summonDynamicData.tplID,
                    positionX = summonObject.position.x.ToString(),
                    positionY = summonObject.position.y.ToString(),
                    positionZ = summonObject.position.z.ToString()
                });
            }
        }
	}

	//根据回放数据生成召唤的随从
    private void _SummonParnterByReplayData(Hero attacker, Hero target, int discount){
        // Rebuilds one partner per popped record and skips any null record. The id and position
        // come from the record rather than being generated, and the side container follows mHero
        // rather than the attacker.
        for (int i = 0; i < amount && amount <= maxAmount ; i++) {
            MatchSummonPartner _sp = MatchManager.instance.match.PopSummonedPartner();
            if (_sp != null)
            {
                HeroDynamicData summonDynamicData = new HeroDynamicData(){
                    id = _sp.id,
                    tplID = _sp.tplId,
                    star = 1,
                    grade = baseGrade + gradeUpByHeroLv * mHeroAction.levelIndex,
                    level = baseLevel + levelUpByHeroLv * mHeroAction.levelIndex,
                    other = new HeroDynamicData.OtherDotaData()
                    {
                        teamID = attacker.dynamicData.other.teamID
                    }
                };
                
                HeroData summonBaseData = HeroManager.instance.GetHeroDataClone(_sp.tplId);
                summonBaseData.dynamicData = summonDynamicData;                
                
                MatchObject summonObject = new MatchObject(Pool.GetPrefab(_sp.tplId.ToString()));
                
                // The recorded position was stored after any mirroring, so it is used as is.
                summonObject.position = new Vector3(float.Parse(_sp.positionX), float.Parse(_sp.positionY), float.Parse(_sp.positionZ));
                
                if (mHero.isRealMine)
                    MatchManager.instance.myTeamMO.AddChild(summonObject);
                else
                    MatchManager.instance.oppTeamMO.AddChild(summonObject);
                
                Hero summonPartnerHero = HeroUtil.BulidHero(summonObject, summonBaseData,false);
                summonPartnerHero.animationColor = color;
                summonPartnerHero.isSummoned = true;
                summonPartnerHero.baseData = summonBaseData;
                
                Summoned s = summonPartnerHero.AddEffect<Summoned>();
                s.duration = liftTime;
                s.destroyWhenActorDie = true;
                s.actor = attacker;
                summonPartnerHero.SetState(HeroState.NORMAL, true);

                MatchManager.instance.PushFrameData( new FFloatText( mHero, FloatTextType.BUFF, "floating_text_summon" ));
            }
        }
    }
}
