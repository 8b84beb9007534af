/*
 * When the passive spawns, adds an OnDieResurrect to the hero's object with the layout's effect,
 * delay and spawn animation. It also sets a probability and a restored health, both of which grow
 * linearly with skill level.
 */
using UnityEngine;

public class SpawnOnDieResurrect : SpawnPassiveAbility
{
	public EffectPos fxPos { get { return (EffectPos)layout.GetEnum("fxPos"); } }
	public string fx { get { return layout.GetString("fx"); } }
	public int baseProbability { get { return layout.GetInt("baseProbability"); } }
	public int probabilityByLv { get { return layout.GetInt("probabilityByLv"); } }
	public int baseHealth { get { return layout.GetInt("baseHealth"); } }
	public int HealthByLv { get { return layout.GetInt("HealthByLv"); } }
	public int delay { get { return layout.GetInt("delay"); } }
    public HeroAnimation spawnAnimation { get { return (HeroAnimation)layout.GetEnum("spawnAnimation"); } }
    protected override void _Spawned()
	{
		var effect = matchObject.AddComponent<OnDieResurrect>();
		effect.fxPos = fxPos;
		effect.fx = fx;
        effect.delay = delay;
		// Example: baseProbability 20 and probabilityByLv 5 at levelIndex 2 give 30, kept in the
		// layout's own units.
		effect.probability = baseProbability + probabilityByLv * levelIndex;
		effect.health = baseHealth + HealthByLv * levelIndex;
        effect.onDieSpawnAnimation = spawnAnimation;
	}
}
