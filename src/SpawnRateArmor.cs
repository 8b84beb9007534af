/*
 * When the passive spawns, attaches a RateArmor either to the hero alone or, in team mode, to
 * every hero with the same realTeamID, including the hero itself. Each armor records this hero as
 * its actor and gets a rate and a lifetime scaled by skill level.
 */
using UnityEngine;

public class SpawnRateArmor : SpawnPassiveAbility
{
	public EffectPos fxPos { get { return (EffectPos)layout.GetEnum("fxPos"); } }
	public string fx { get { return layout.GetString("fx"); } }
	public int baseRate { get { return layout.GetInt("baseRate"); } }
	public int rateByLv { get { return layout.GetInt("rateByLv"); } }
	public int baseLifeTime { get { return layout.GetInt("baseLifeTime"); } }
	public int lifeTimeByLv { get { return layout.GetInt("lifeTimeByLv"); } }
	public bool isMagic { get { return layout.GetBool("isMagic"); } }
	public bool isPhy { get { return layout.GetBool("isPhy"); } }
	public bool isTeamMode { get { return layout.GetBool("isTeamMode"); } }

	protected override void _Spawned()
	{
		if (isTeamMode)
		{
			for (var i = 0; i < Hero.allHeros.Count; i++)
            {
                var h = Hero.allHeros[i];
				if (h.realTeamID == mHero.realTeamID)
				{
					_AttachEffect(h);
				}
			}
		}
		else
		{
			_AttachEffect(mHero);
		}
	}
	
	void _AttachEffect(Hero hero)
	{
        var effect = hero.matchObject.AddComponent<RateArmor>();
		effect.fxPos = fxPos;
		effect.armorFX = fx;
		// The rate is stored in ten-thousandths and the lifetime in hundredths. Example: base rate
		// 1500 with 100 per level at levelIndex 5 gives 2000 * 0.0001 = 0.2.
		effect.rate = (baseRate + rateByLv * levelIndex) *0.0001f;
		effect.lifeTime = (baseLifeTime + lifeTimeByLv * levelIndex) * 0.01f;
		effect.influentMagic = isMagic;
		effect.influentPhy = isPhy;
		effect.actor = mHero;		
	}
}
