/*
 * Adds one AllHeroPropertyEffect per entry in the layout's property data. Each effect has its own
 * effect name, property and level-scaled value, but all share one legal-target rule. It announces
 * at most once: the first entry with a speed, attack or defence property pushes a buff or debuff
 * text to every hero, based on that entry's sign.
 */
using UnityEngine;
using Basic.Managers;

public class SpawnMultiAllHeroPropertyEffect : SpawnPassiveAbility
{
	/// <summary>
	/// Each read asks the layout again, and the loop reads it on every pass.
	/// </summary>
	public HeroPropertyData[] propertyData { get { return layout.GetHeroPropertyDatas("propertyData"); } }
	public LegalTargetType legalTargetType { get { return layout.GetLegalTargetType("legalTargetType"); } }
	
	protected override void _Spawned()
	{
		var buffFlag = false;
        for (var i = 0; i < propertyData.Length; i++)
		{
			var data = propertyData[i];

			var effect = matchObject.AddComponent<AllHeroPropertyEffect>();
			effect.fxPos = data.fxPos;
			effect.fx = data.fxName;
            effect.property = data.property;
			effect.legalTargetType = legalTargetType;
			effect.value = data.baseValue + data.deltaByLv * levelIndex;
			effect.actor = mHero;

            // buff or debuff
            if (!buffFlag)
            {
                switch (effect.property)
                {
                    case HeroProperty.SPEED:
                    case HeroProperty.ATTUP:
                    case HeroProperty.PHYDEFUP:
                    case HeroProperty.MAGDEFUP:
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
                        // Set even when the value is zero and no text was pushed, which still
                        // stops later entries from announcing.
                        buffFlag = true;
                        break;
                }
            }
        }
	}
}
