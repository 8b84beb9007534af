using UnityEngine;

/// <summary>
/// Adds one HeroPropertyEffect per listed property on this hero.
/// </summary>
public class SpawnMultiHeroPropertyEffect : SpawnPassiveAbility
{
	public HeroPropertyData[] propertyData { get { return layout.GetHeroPropertyDatas("propertyData"); } }
	
	protected override void _Spawned()
	{
		for (var i = 0; i < propertyData.Length ; i++)
		{
			var data = propertyData[i];
			var effect = matchObject.AddComponent<HeroPropertyEffect>();
			// Not one-turn, like SpawnHeroPropertyEffect, so the passive bonus is not cleared when a turn ends.
			effect.isOneTurn = false;
			effect.fxPos = data.fxPos;
			effect.fx = data.fxName;
			effect.property = data.property;
			effect.value = data.baseValue + data.deltaByLv * levelIndex;
			effect.actor = mHero;
		}
	}
}
