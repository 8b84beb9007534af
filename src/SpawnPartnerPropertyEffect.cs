/*
 * When the passive spawns, adds a PartnerPropertyEffect to the hero's object with the layout's
 * effect, property, legal-target rule and a level-scaled value.
 */
using UnityEngine;

public class SpawnPartnerPropertyEffect : SpawnPassiveAbility
{
	public EffectPos fxPos { get { return (EffectPos)layout.GetEnum("fxPos"); } }
	public string fx { get { return layout.GetString("fx"); } }
	public HeroProperty property { get { return (HeroProperty)layout.GetEnum("property"); } }
	public LegalTargetType legalTargetType { get { return layout.GetLegalTargetType("legalTargetType"); } }
	public int baseValue { get { return layout.GetInt("baseValue"); } }
	public int deltaByLv { get { return layout.GetInt("deltaByLv"); } }
	protected override void _Spawned()
	{
		var effect = matchObject.AddComponent<PartnerPropertyEffect>();
		effect.fxPos = fxPos;
		effect.fx = fx;
		// Assigning property registers the effect in PartnerPropertyEffect's static registry
		// immediately, before its _Start runs.
		effect.property = property;

		effect.legalTargetType = legalTargetType;
		effect.value = baseValue + deltaByLv * levelIndex;
		effect.actor = mHero;		
	}
}
