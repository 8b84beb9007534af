/*
 * When the passive spawns, adds a HeroPropertyEffect to the hero's object. It uses the property
 * and effect from the layout and a value that grows with skill level.
 */
using UnityEngine;

public class SpawnHeroPropertyEffect : SpawnPassiveAbility
{
	public EffectPos fxPos { get { return (EffectPos)layout.GetEnum("fxPos"); } }
	public string fx { get { return layout.GetString("fx"); } }
	
	public HeroProperty property { get { return (HeroProperty)layout.GetEnum("property"); } }
	public int baseValue { get { return layout.GetInt("baseValue"); } }
	public int deltaByLv { get { return layout.GetInt("deltaByLv"); } }
	

	protected override void _Spawned()
	{
		var effect = matchObject.AddComponent<HeroPropertyEffect>();
        // Set before the component's _Start copies it into oneTurn, so the bonus is not marked as
        // lasting one turn.
        effect.isOneTurn = false;
		effect.fxPos = fxPos;
		effect.fx = fx;
		effect.property = property;
		effect.value = baseValue + deltaByLv * levelIndex;
		effect.actor = mHero;
	}
}
