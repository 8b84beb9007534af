/*
 * Turns layout data into an AllHeroPropertyEffect on the hero's object, with a value that grows
 * with skill level, and then announces the change. For the speed, attack and defence properties,
 * it pushes a floating text to every hero. A negative value gives a debuff text, a positive value
 * gives a buff text, and zero gives nothing.
 */
using UnityEngine;
using Basic.Managers;

public class SpawnAllHeroPropertyEffect : SpawnPassiveAbility
{
	public EffectPos fxPos { get { return (EffectPos)layout.GetEnum("fxPos"); } }
	public string fx { get { return layout.GetString("fx"); } }
	public HeroProperty property { get { return (HeroProperty)layout.GetEnum("property"); } }
	public LegalTargetType legalTargetType { get { return layout.GetLegalTargetType("legalTargetType"); } }
	public int baseValue { get { return layout.GetInt("baseValue"); } }
	public int deltaByLv { get { return layout.GetInt("deltaByLv"); } }
	
	protected override void _Spawned()
	{
		var effect = matchObject.AddComponent<AllHeroPropertyEffect>();
		effect.fxPos = fxPos;
		effect.fx = fx;
		effect.property = property;
		effect.legalTargetType = legalTargetType;
		// Example: baseValue 10 and deltaByLv 2 at levelIndex 3 give 10 + 2 * 3 = 16.
		effect.value = baseValue + deltaByLv * levelIndex;
		effect.actor = mHero;

        // buff or debuff
        switch (property)
        {
            case HeroProperty.SPEED:
            case HeroProperty.ATTUP:
            case HeroProperty.PHYDEFUP:
            case HeroProperty.MAGDEFUP:
                // Covers every hero in Hero.allHeros at spawn time, whatever its team or
                // legal-target status.
                Hero.allHeros.ForEach(h =>
                {
                    if (effect.value < 0)
                    {
                        MatchManager.instance.PushFrameData(new FFloatText(h, FloatTextType.DEBUFF, OTManager.Get("floating_text_dec_speed")));
                    }
                    else if (effect.value > 0)
                    {
                        MatchManager.instance.PushFrameData(new FFloatText(h, FloatTextType.BUFF, OTManager.Get("floating_text_inc_speed")));
                    }
                });
                break;
        }
	}
}
