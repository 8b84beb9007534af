/*
 * When the passive spawns, adds a NirvanaWatch to the hero's object and fills it from the layout.
 * Radius, delay and stun time are stored in hundredths and scaled to units here. lifeTime, the
 * counts and the health values are copied as raw integers, and levelIndex is passed on for the
 * watch's own use.
 */
using UnityEngine;

public class SpawnNirvanaWatch : SpawnPassiveAbility
{
	protected override void _Spawned()
	{
		var watch = matchObject.AddComponent<NirvanaWatch>();
		watch.stunFxPos = (EffectPos)layout.GetEnum("stunFxPos");
		watch.stunFx = layout.GetString("stunFx");
		// Example: a stunRadius of 250 becomes 2.5.
		watch.stunRadius = layout.GetInt("stunRadius")*0.01f;
		watch.stunDelay = layout.GetInt("stunDelay")*0.01f;
		watch.bornFxPos = (EffectPos)layout.GetEnum("bornFxPos");
		watch.bornFx = layout.GetString("bornFx");
		watch.stunTime = layout.GetInt("stunTime")*0.01f;
		watch.nextSkill = (SkillPos)layout.GetEnum ("nextSkill");
		watch.offsetTimes = layout.GetInt("offsetTimes");
		watch.isMagic = layout.GetBool("isMagic");
		watch.lifeTime = layout.GetInt("lifeTime");
        // Base at level 1, e.g. base 2, delta 150, levelIndex 1 gives 2 + 1.5, so 3.
        watch.maxAttackNum = (int)(layout.GetInt("baseAttackNum") + levelIndex * layout.GetInt("detalAttackNum") * 0.01f) ;
        watch.maxCount = layout.GetInt("maxCount");
        watch.baseHealty = layout.GetInt("baseHealty");
        watch.deltaHealtyByLv = layout.GetInt("deltaHealtyByLv");
        watch.levelIndex = levelIndex;
		watch.fx = layout.GetString("fx");
		watch.hideObject = layout.GetBool("hideObject");
	}
}
